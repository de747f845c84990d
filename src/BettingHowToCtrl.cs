/*
 * Loads the betting help text on start and hides its panel when the previous button is pressed.
 */
using UnityEngine;

public class BettingHowToCtrl : MonoBehaviour
{
    public UITable HowToTable;
    
    private void Start()
    {
        // FileMode.Open needs the file to exist. At most the first 1024 bytes are read, decoded
        // with the system default encoding, and split at each '/'.
        System.IO.FileStream LogFileStream = new System.IO.FileStream(Application.dataPath + "/Data/HowToBetting.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read);
        System.IO.BinaryReader Reader = new System.IO.BinaryReader(LogFileStream);
        byte[] file = Reader.ReadBytes(1024);
        Reader.Close();
        LogFileStream.Close();
        string str = System.Text.Encoding.Default.GetString(file);

        string[] text = str.Split('/');
        for (int i = 0; i < text.Length; ++i)
        { 
        }     
    }
	
	private void Update()
	{
		
	}

    public void OnClickPrev()
    {
        gameObject.SetActive(false);
        return;
    }
}
