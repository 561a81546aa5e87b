/*
 * Holds the changing state of one running level: clock and day count, weather flags, rates and
 * stop times, structures built and destroyed, mob counts, wave scheduling, and the SD_Mission it
 * came from. It has no methods, so other code fills and reads these fields. The weather rates are
 * bytes, so they range from 0 to 255.
 */
using UnityEngine;
using System.Collections.Generic;

public class SD_GameDatas {
	//******** GameDatas ********
	public string	name;
	public int		type;
	
	public Vector2	levelSize;	
	
	public int		energySlot;
	public int		energyUsed;
	
	public float	duration;
	public float	clock;
	
	public int		dayCount;
	
	//******** Weather ********
	public string	season;
	
	public bool		isNight;
	public bool		doNight;
	
	public byte		rateRedMoon;
	public bool		isRedMoon;
	
	public byte		rateRain;
	public bool		isRain;
	public byte		stopTimeRain;
	
	public byte		rateCyclone;
	public bool		isCyclone;
	public byte		stopTimeCyclone;
	
	public byte		rateTornado;
	public bool		isTornado;
	public byte		stopTimeTornado;
	
	public byte		rateEarthQuake;
	public bool		isEarthQuake;
	public float	stopTimeEarthQuake;
	public float	startTimeEarthQuake;
	public float	pickEarthQuake;
	
	//******** Datas Maps ********
	public int		cash;
	
	public int		structureLight;
	public int		structureLightDestroyed;
	
	public int		structureCash;
	public int		structureCashDestroyed;
	
	public int		structureEnergy;
	public int		structureEnergyDestroyed;
	
	public int		structureTowerShort;
	public int		structureTowerShortDestroyed;
	
	public int		structureTowerLong;
	public int		structureTowerLongDestroyed;
	
	public int		mobKilled;
	
	public int		mobActive;
	public int		mobTotal;
	
	//******** Datas Waves ********
	public SD_Mission	mission;
	
	/// <summary>
	/// Null until some caller assigns a list.
	/// </summary>
	public List<string>	map;
	
	//******** Datas Waves ********	
	public bool	waveRun;
	
	public int	waveCount;
	
	/// <summary>
	/// These defaults hold unless overwritten; SD_Mission carries the same settings as bytes.
	/// </summary>
	public int	waveIncrement		= 1;
		
	public int	waveDelay			= 30;
	public float	waveNext;
	
	public bool waveMobMini;
	public bool waveMobsSmall;
	public bool waveMobsMedium;
	public bool waveMobsBig;
	public bool waveMobsDekai;
		
	public int	mobMini;
	public int	mobSmall;
	public int	mobMedium;
	public int	mobBig;
	public int	smobDekai;
	
	
	//******** Datas Freeze ********	
	public bool[]	buttonFrozen	= new bool[5];
}
