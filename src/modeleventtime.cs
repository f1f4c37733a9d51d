/*
 * Plain holder for an event's name and its day settings.
 */
using UnityEngine;

public class modeleventtime
{
	public modeleventtime()
	{
	}

	public string name { get; set; }
	public bool isDay { get; set; }
	public string day { get; set; }
}
