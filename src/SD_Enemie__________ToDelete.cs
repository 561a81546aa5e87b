/*
 * Holds one mob's stat values, its GameObject with four animation-state flags, four animation
 * names and its SkinnedMeshRenderer. It has no behaviour, so the code that sets the flags must
 * keep them consistent.
 */
using UnityEngine;

public class SD_Enemie__________ToDelete {
	//DB
	public bool		state;
	public string	name;
	public int		type;
	public int		life;
	public float	moveSpeed;
	public int		radius;
	public int		attackPower;
	public int		attackSpeed;
	public float	attackDelay;
	
	public int		defense;
	public int		size;
	
	//Identity
	public GameObject go;
	public bool isIdle;
	public bool isWalking;
	public bool isAttacking;
	public bool isDeath;
	
	//More datas from DB
	public string		animIdle;
	public string		animWalk;
	public string		animAttack;
	public string		animDeath;
	
	//MobBio
	public SkinnedMeshRenderer	meshRenderer;
}
