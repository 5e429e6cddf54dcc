/*
 * Keeps an Inspector-assigned array of audio sources; Awake and Update have empty bodies.
 */
using UnityEngine;

public class MainSound : MonoBehaviour 
{
	public AudioSource[] audio;
	
	private AudioSource audioS;
	
	void Awake ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
