/*
 * Runs an earthquake over the game-time window from startTimeEarthQuake to stopTimeEarthQuake.
 * State(true) draws a random strength and damage, places the quake inside the area bounds and
 * starts step 1, which grows the damage collider and volume while shaking the camera pivot harder.
 * Step 2 turns the collider off and eases shake and sound back to zero, then InstantOff ends the
 * event. Its sound and effect objects are looked up by scene-wide name, and nothing advances while
 * the game is paused.
 */
using UnityEngine;

public class ComponentIA_Weather_EarthQuake : MonoBehaviour
{
	GameObject goQuake, goWave;
	ParticleSystem fxQuake, fxWave;
	/// <summary>
	/// Game time at which step 1, the first quarter of the window, ends.
	/// </summary>
	float step1End;
	bool isStep1, isStep2;
	/// <summary>
	/// Offset currently added to the camera pivot, kept so each frame removes the old offset before
	/// adding a new one and the base position is preserved.
	/// </summary>
	Vector3 shake;
	SD_Weather weather;
	void Start () {
		weather = new SD_Weather();
		weather.go = gameObject;
		weather.audioSource = GameObject.Find("SFX_Quake").GetComponent<AudioSource> ();
		weather.Init();
		goQuake = GameObject.Find("FX_Quake");
		goWave = GameObject.Find("FX_Wave");
		fxQuake = goQuake.GetComponent<ParticleSystem>();
		fxWave = goWave.GetComponent<ParticleSystem>();
		InstantOff();
	}
	void Update () {
		if(!AppRun.isGamePaused){
			if(isStep1){
				if(Game.datas.duration <= step1End){
					Shake(Game.datas.startTimeEarthQuake, step1End, true);
				}else{
					fxQuake.emissionRate = 0;
					fxWave.emissionRate = 0;
					isStep1 = false;
					isStep2 = true;
					weather.collider.enabled = false;
				}
			}else if(isStep2){
				if(Game.datas.duration <= Game.datas.stopTimeEarthQuake){
					Shake(step1End, Game.datas.stopTimeEarthQuake, false);
				}else{
					isStep2 = false;
					// Removing the last offset returns the camera to its position before the
					// quake.
					CameraCore.trRotateY.localPosition -= shake;
					shake = Vector3.zero;
					InstantOff();
				}
			}
		}
	}
	void OnTriggerEnter(Collider collider){
		WeatherManager.OnTriggerEnter(weather, collider);
	}
	void Shake(float start, float end, bool positive){
		// Fraction of the step elapsed: start 10, end 14 and duration 11 give 0.25; with strength
		// 0.8 in step 1 that is collider radius 1, volume 0.25 and shake up to 0.2.
		float progress = (Game.datas.duration - start ) / (end - start);
		float pick = 0f;
		if(positive){
			weather.collider.radius = Mathf.Lerp(0, Game.datas.pickEarthQuake*5, progress);
			weather.audioSource.volume = Mathf.Lerp(0, 1, progress);
			pick = Mathf.Lerp(0, Game.datas.pickEarthQuake, progress);
		}else{
			weather.audioSource.volume = Mathf.Lerp(1, 0, progress);
			pick = Mathf.Lerp(Game.datas.pickEarthQuake, 0, progress);
		}
		Vector3 posLocal = CameraCore.trRotateY.localPosition - shake;
		// A new random offset on x and z within plus or minus pick.
		shake = new Vector3(Random.Range(-pick, pick), 0, Random.Range(-pick, pick));
		CameraCore.trRotateY.localPosition = posLocal + shake;
	}
	/// <summary>
	/// Audio enablement follows state; only turning on starts emission, plays the sound and
	/// reactivates the effect objects.
	/// </summary>
	void EffectState(bool state){
		weather.audioSource.enabled = state;
		if(state){
			fxWave.emissionRate = 1;
			fxQuake.emissionRate = 2;
			weather.audioSource.Play();
			goWave.SetActive(false);
			goWave.SetActive(true);
			goQuake.SetActive(false);
			goQuake.SetActive(true);
		}
	}
	/// <summary>
	/// Clears the quake flags and disables the collider and this component; effect objects and
	/// audio are left as they are.
	/// </summary>
	public void InstantOff(){
		if(Game.datas != null) Game.datas.isEarthQuake = false;
		WeatherEventEarthQuake.isActive = false;
		weather.collider.enabled = false;
		enabled = false;
	}
	void State(bool state){
		if(state){
			// Start 10 and stop 30 give step1End 15.
			float lengthTime = Game.datas.stopTimeEarthQuake - Game.datas.startTimeEarthQuake;
			step1End = Game.datas.startTimeEarthQuake + lengthTime / 4f;
			Game.datas.pickEarthQuake = Random.Range(0.5f, 1f);
			// Strength 0.5 to 1 gives damage 5 to 10 after truncation, e.g. 0.75 gives 7.
			weather.damage = (short) (Game.datas.pickEarthQuake*10f);
			// AreaManager's y bounds are used for the z coordinate.
			gameObject.transform.position = new Vector3(Random.Range(AreaManager.min.x, AreaManager.max.x), 0, Random.Range(AreaManager.min.y, AreaManager.max.y) );
			EffectState(true);
			enabled = true;
			isStep1 = true;
			isStep2 = false;
			// The collider starts at radius 0 and grows during step 1.
			weather.collider.radius = 0f;
			weather.collider.enabled = true;
		}
	}
}
