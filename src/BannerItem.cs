/*
 * Holds one banner's texture, link URL and integer ID, all filled by the constructor.
 */
using UnityEngine;


public class BannerItem
{
	public Texture m_TextureBanner;
	public string 	m_strLinkUrl;
	public int m_ID;
	public BannerItem(Texture TextureBanner,string strLinkUrl, int nID) 
	{
		m_TextureBanner = TextureBanner;
		m_strLinkUrl=strLinkUrl;
		m_ID = nID;
	}	
}
