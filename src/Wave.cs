/*
 * Creates enemy waves from one of four sides. Core starts a New wave once game duration passes
 * waveNext. New picks a side, sizes each enabled mob type from waveCount and sets
 * AppRun.isCreatingNewWave. Generator spawns one mob per call from the first active type and
 * clears the flag once no type is active. ForceWaveSingleType starts a wave of one type with a
 * given count and side.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
	static string[] directionShort = new string[]{"N","S","E","W",};
	static string[] directionKey = new string[]{"North","South","East","West",};
	
	/// <summary>
	/// Each index equals mobType, 0 to 4, and New uses them as mini, small, medium, big and dekai.
	/// </summary>
	static SD_Wave[] waveTypeLs = new SD_Wave[5];
	static string lastSide;
	public static int lastMobsDirection;
	public static int lastMobsCount=0;
	static string _debugWaveDetail;

	public static void Start(){
		byte i = 0;
		for(i=0;i<waveTypeLs.Length;i++){
			waveTypeLs[i] = new SD_Wave();
			waveTypeLs[i].mobType = i;
		}
	}

	public static void Core(){
		// waveNext moves waveDelay past the current duration, so late calls do not queue extra
		// waves.
		if(Game.datas.duration - Game.datas.waveNext>0){
			New();
			Game.datas.waveNext = Game.datas.duration + Game.datas.waveDelay;
		}
	}
	
	public static void New(){
		Game.datas.waveCount += Game.datas.waveIncrement;
		lastMobsCount = 0;
		
		SpawnSide(RandomSide());
		
		lastSide = directionShort[lastMobsDirection];
		if(Game.datas.waveMobMini){
			// With waveCount 12, the Init inputs are 24 for mini, 12 for small, 2 for medium, 1.2
			// for big and 0.6 for dekai.
			lastMobsCount += waveTypeLs[0].Init(Game.datas.waveCount*2f);
		}
		if(Game.datas.waveMobsSmall){
			lastMobsCount += waveTypeLs[1].Init(Game.datas.waveCount);
		}
		if(Game.datas.waveMobsMedium){
			lastMobsCount += waveTypeLs[2].Init(Game.datas.waveCount/6f);
		}
		if(Game.datas.waveMobsBig){
			lastMobsCount += waveTypeLs[3].Init(Game.datas.waveCount/10f);
		}
		if(Game.datas.waveMobsDekai){
			lastMobsCount += waveTypeLs[4].Init(Game.datas.waveCount/20f);
		}

		GUI_Wave.InfoInit(directionKey[lastMobsDirection],lastMobsCount);
		AppRun.isCreatingNewWave = true;
	}
	
	public static int RandomSide(){
		return Random.Range(0,4);
	}
	
	static void SpawnSide(int side){
		lastMobsDirection = side;
		lastSide = directionShort[lastMobsDirection];
	}

	public static void Generator(){
		int i=0;
		for(i=0;i<waveTypeLs.Length;i++){
			if(waveTypeLs[i].isActive){
				waveTypeLs[i] = Add(lastSide,waveTypeLs[i]);
				// The break allows one mob per call, and later types wait until the earlier ones
				// are inactive.
				break;
			}else if(i==waveTypeLs.Length-1 && !waveTypeLs[waveTypeLs.Length-1].isActive){
				AppRun.isCreatingNewWave = false;
			}
		}
	}
	
	public static void ForceWaveSingleType(int type,int count,int side){
		SpawnSide(side);
		int i=0;
		for(i=0;i<waveTypeLs.Length;i++){
			if(waveTypeLs[i].mobType==type){
				waveTypeLs[i].Init(count);
			}
		}
		
		GUI_Wave.InfoInit(directionKey[lastMobsDirection],count);
		AppRun.isCreatingNewWave = true;
	}
	
	static SD_Wave  Add(string side,SD_Wave wave){		
		if(wave.mobsCreated < wave.mobsToCreate){
			Enemies.Add(wave.mobType,SetPosition(side),SetEulerAngles(side));
			Game.datas.mobActive++;
			wave.mobsCreated++;
			
		}else{
			wave.isActive = false;
		}
		return wave;
	}

	static Vector3 SetPosition(string side){
		float h = 0.0f;
		float d = 12;
		
		if(side=="N"){
			// Equal Random.Range bounds return that value, so north spawns sit exactly 12 beyond
			// max y, spread along x.
			return new Vector3(Random.Range(AreaManager.min.x,AreaManager.max.x),h,Random.Range(AreaManager.max.y+d,AreaManager.max.y+d));
		}else if(side=="S"){
			return new Vector3(Random.Range(AreaManager.min.x,AreaManager.max.x),h,Random.Range(AreaManager.min.y-d,AreaManager.min.y-d));
		}else if(side=="E"){
			return new Vector3(Random.Range(AreaManager.max.x+d,AreaManager.max.x+d),h,Random.Range(AreaManager.min.y,AreaManager.max.y));
		}else if(side=="W"){
			return new Vector3(Random.Range(AreaManager.min.x-d,AreaManager.min.x-d),h,Random.Range(AreaManager.min.y,AreaManager.max.y));
		}
		return Vector3.zero;
	}
	
	static Vector3 SetEulerAngles(string side){
		if(side=="N"){
			// Each spawn faces the area; north spawns turn 180 degrees, toward negative z.
			return new Vector3(0,180,0);
		}else if(side=="S"){
			return new Vector3(0,0,0);
		}else if(side=="E"){
			return new Vector3(0,-90,0);
		}else if(side=="W"){
			return new Vector3(0,90,0);
		}
		return Vector3.zero;
	}
}
