/*
 * Writes a fixed version label into a TextMesh whenever enabled.
 */
using System;
using UnityEngine;

public class CreditsDlg : MonoBehaviour 
{
	/// <summary>
	/// Needs a TextMesh component, or OnEnable fails.
	/// </summary>
	public GameObject goVersion;
	
    private void OnEnable()
	{
		goVersion.GetComponent<TextMesh>().text = "Version 1.0";
	}	
}
