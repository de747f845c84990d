// Part of the stand-in for the device contacts plug-in (Contacts, Contact): the device's address book is the file
// contacts.txt in the data folder (Application.persistentDataPath), one contact a line: first name, last name, then
// its phone numbers, comma-separated (e.g. "Ann,Lee,010-5550-0101"); no file, no contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Contact
{
	public string FirstName;
	public string LastName;
	public List<string> Phones = new List<string>();
}

public static class Contacts
{
	/// <summary>
	/// The contacts loaded so far, in the address book's order.
	/// </summary>
	public static List<Contact> ContactsList = new List<Contact>();

	static readonly SortedSet<int> s_Loaded = new SortedSet<int>();

	/// <summary>
	/// Starts the plug-in with nothing loaded.
	/// </summary>
	public static void Init()
	{
		s_Loaded.Clear();
		ContactsList.Clear();
	}

	/// <summary>
	/// The number of contacts on the device.
	/// </summary>
	public static int GetContactsCount()
	{
		return Read().Count;
	}

	/// <summary>
	/// Loads the contacts from startIndex to endIndex (coroutine): ContactsList then holds every contact loaded so far.
	/// </summary>
	public static IEnumerator LoadContactList(int startIndex, int endIndex)
	{
		List<Contact> book = Read();
		for (int i = Math.Max(startIndex, 0); i <= endIndex && i < book.Count; i++)
		{
			s_Loaded.Add(i);
		}
		ContactsList.Clear();
		foreach (int i in s_Loaded)
		{
			if (i < book.Count)
			{
				ContactsList.Add(book[i]);
			}
		}
		yield break;
	}

	static List<Contact> Read()
	{
		var book = new List<Contact>();
		string path = Path.Combine(Application.persistentDataPath, "contacts.txt");
		if (!File.Exists(path))
		{
			return book;
		}
		foreach (string line in File.ReadAllLines(path))
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			string[] parts = line.Split(',');
			var contact = new Contact { FirstName = parts[0].Trim(), LastName = parts.Length > 1 ? parts[1].Trim() : string.Empty };
			for (int i = 2; i < parts.Length; i++)
			{
				contact.Phones.Add(parts[i].Trim());
			}
			book.Add(contact);
		}
		return book;
	}
}
