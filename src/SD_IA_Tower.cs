/*
 * Finds a building's turret child and creates the matching rifle or rocket weapon, then forwards
 * State to whichever one exists. The first child whose name contains "Tower" together with "Rifle"
 * or "Rocket" is used. The go check stops a second Init from searching again.
 */
using UnityEngine;

public class SD_IA_Tower
{
	public SD_IA									ia;
	public GameObject								go;
	public Transform								tr;	
	public SD_IA_TowerRifle 						rifle;
	public SD_IA_TowerRocket 						rocket;	
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia										= _ia;
		
		if(go == null)
		{	
			foreach(Transform child in ia.tr)
			{
				if(child.name.Contains("Tower"))
				{
					// Rifle is tested before Rocket, so a name containing both words makes a
					// rifle.
					if(child.name.Contains("Rifle"))
					{
						go								= child.gameObject;
						rifle 							= new SD_IA_TowerRifle();
						rifle.Init(ia);
						break;
					}
					else if(child.name.Contains("Rocket"))
					{
						go								= child.gameObject;
						rocket 							= new SD_IA_TowerRocket();
						rocket.Init(ia);
						break;
					}
				}
			}
			
			if(go)
			{
				go.name							= ia.go.name + "-Tower";						
				tr 								= go.transform;
			}
		}
	}
	
	
	// ----------------------------------------------
	// State()
	// ---------------------------------------------- 
	public void State(bool state)
	{
		if(rocket != null)
		{
			rocket.State(state);
		}
		if(rifle != null)
		{
			rifle.State(state);
		}
	}
}
