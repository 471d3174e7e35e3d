/*
 * Forwards a share request to a static method of an Android Java class. The class handle is
 * created on the first call and reused after that. An exception from the Java call is logged as a
 * warning instead of being thrown.
 */
using UnityEngine;
using System;

public class DRAVATROSharing {

	private static AndroidJavaClass sharePluginClass;

	public DRAVATROSharing () {
	}

	public static void Share (String handline, String subject, String text) {
		if(sharePluginClass == null) {
			sharePluginClass	= new AndroidJavaClass ("com.ari.tool.UnityAndroidTool");
		}
		
		if(sharePluginClass!=null){
			try{
				Debug.Log("share call start");
				sharePluginClass.CallStatic("share",handline,subject,text);
				Debug.Log("share call end");
				
			}catch(System.Exception e){
				Debug.LogWarning(e.Message);
			}
			
		}
	}
}
