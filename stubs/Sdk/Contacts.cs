// Part of the stand-in for the device contacts plug-in (Contacts, Contact): this machine has no address book.
using System.Collections;
using System.Collections.Generic;

public class Contact
{
	public string FirstName;
	public string LastName;
	public List<string> Phones = new List<string>();
}

public static class Contacts
{
	/// <summary>
	/// The contacts loaded by the last LoadContactList.
	/// </summary>
	public static List<Contact> ContactsList = new List<Contact>();

	public static void Init()
	{
	}

	/// <summary>
	/// The number of contacts on the device: none here.
	/// </summary>
	public static int GetContactsCount()
	{
		return 0;
	}

	/// <summary>
	/// Loads the contacts from startIndex to endIndex (coroutine); there are none to load.
	/// </summary>
	public static IEnumerator LoadContactList(int startIndex, int endIndex)
	{
		ContactsList.Clear();
		yield break;
	}
}
