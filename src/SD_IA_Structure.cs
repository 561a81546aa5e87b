/*
 * Links a building to its component and its tower, creating the tower in Init and forwarding State
 * to it.
 */
using UnityEngine;

public class SD_IA_Structure
{
	public SD_IA								ia;
	public ComponentIA_Structure				component;
	public SD_IA_Tower 							tower;
	
	
	// ----------------------------------------------
	// Init()
	// ----------------------------------------------
	public void Init(SD_IA _ia)
	{
		ia										= _ia;
		component								= ia.go.AddComponent<ComponentIA_Structure>();
		component.ia							= ia;
		component.structure						= this;
		
		tower									= new SD_IA_Tower();
		tower.Init(ia);
	}
	
	
	// ----------------------------------------------
	// State()
	// ---------------------------------------------- 
	public void State(bool state)
	{
		if(tower != null)
		{
			tower.State(state);
		}
	}
}
