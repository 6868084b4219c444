/*
 * One cut-scene page: its localization key, animation state and the timings Dialogues_Controller
 * reads.
 */
using System;
using UnityEngine;

[Serializable]
public class Dialogues_Pages
{
	public string key;
	public string animation;
	[HideInInspector]
	public string text;
	public float autoClick;
	public float lockScreen;
}
