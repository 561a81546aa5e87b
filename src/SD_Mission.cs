/*
 * Describes one mission: start settings, end targets, weather rates, allowed mob sizes and display
 * text. Init must run after the targets are loaded so that the type flags reflect them.
 */
using UnityEngine;


public class SD_Mission {
	public bool		done;
	
    public bool		typeCash;
    public bool		typeClock;
    public bool		typeWave;
    public bool		typeLight;
    public bool		typeExtrator;
    public bool		typeEnergy;
    public bool		typeTowerShort;
    public bool		typeTowerLong;
	
	public byte		index;
	public string   key;
	
    public byte		currentStep;
    public byte		totalStep;
	
    public string   name;
    public string   mapName;
	
    public Texture2D	texPreview;
	public Texture2D	texMap;
	
    public byte			difficulty;
	
	//******** Start Infos ********
    public short		cashStart;
    public byte			timeStart;
	public string		season;
    public byte			waveIncrement;
    public byte			waveStart;
	public byte			waveDelay;
	
	//******** To End the mission (0 = no use) ********
    public short		cashEnd;
	
    public byte			dayEnd;
	public byte			timeEnd;
	
    public short		waveEnd;
	
    public byte			lightEnd;
    public byte			energyEnd;
    public byte			extractorEnd;
    public byte			towerLongEnd;
    public byte			towerShortEnd;
	
	public bool			borderMapEnd;
	
    public string		descriptionMenu;
    public string		descriptionStart;
	
	//******** Weather ********
	public bool			doNight;
	
	public byte			rateRedMoon;
	public byte			rateRain;
	public byte			rateCyclone;
	public byte			rateTornado;
	public byte			rateEarthQuake;
	
	public bool 		waveMobMini;
	public bool 		waveMobsSmall;
	public bool 		waveMobsMedium;
	public bool 		waveMobsBig;
	public bool 		waveMobsDekai;
	
	#region Init();		
	
	/// <summary>
	/// A target of zero means it is not a goal. The short fields are tested against nonzero, so a
	/// negative value also counts, while for the byte fields "&gt; 0" equals nonzero. For example,
	/// dayEnd 0 and timeEnd 12 set typeClock. Flags are only ever set, never cleared, so lowering a
	/// target to zero and calling again leaves its flag true.
	/// </summary>
	public void Init () {
		if(cashEnd		!= 0 ) 			{ typeCash = true; }
		if(dayEnd		!= 0 || timeEnd != 0 ) 	{ typeClock = true; }
		
		if(waveEnd		!= 0 ) 			{ typeWave = true; }
	
		if(lightEnd		> 0 ) 			{ typeLight = true; }
		
		if(extractorEnd	> 0 ) 			{ typeExtrator = true; }
		if(energyEnd	> 0 ) 			{ typeEnergy = true; }
		
		if(towerShortEnd > 0 ) 			{ typeTowerShort = true; }
		if(towerLongEnd > 0 ) 			{ typeTowerLong = true; }
	}
	#endregion	
}
