/*
 * Tracks how many mobs of one type a wave must create and how many it has created.
 */
using UnityEngine;

public class SD_Wave {
	public bool		isActive;
	
	public byte		mobType;
	
	public int		mobsToCreate;
	public int		mobsCreated;
	
	#region Init();
	
	/// <summary>
	/// Floor rounds down, so 7.8 becomes 7 and -0.5 becomes -1; the returned value is the stored
	/// count.
	/// </summary>
	public int Init (float _mobsToCreate) {
		isActive = true;
		
		mobsCreated = 0;
		
		mobsToCreate = (int)Mathf.Floor(_mobsToCreate);
		
		return mobsToCreate;
	}
	#endregion
}
