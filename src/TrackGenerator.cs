/*
 * Spawns or destroys track patches when a waypoint number appears in one of two lookup arrays,
 * using the matching position as the patch index.
 */
using UnityEngine;

public class TrackGenerator : MonoBehaviour {

	public GameObject[] trackPatches;
	
	public int[] addPointIndexes;
	public int[] removePointIndexes;
	
	void Start() {
	}
	
	void Update () {
	}
	
	public void UpdateTracks (int wayPointNumber) {
		int addTrackIndex = findAddTrackIndex(wayPointNumber);		
		// An add match wins, and removal is checked only when the waypoint number appears in no
		// add entry.
		if(addTrackIndex >= 0) {
			GameObject patch = (GameObject)Instantiate(
				trackPatches[addTrackIndex],
				trackPatches[addTrackIndex].transform.position,
				Quaternion.identity
			);
			// Cuts the name at the first '(' so the copy loses the "(Clone)" suffix Unity appends.
			patch.name = patch.name.Split("("[0])[0];
		}else {
			int removeTrackIndex = findRemoveTrackIndex(wayPointNumber);
			if(removeTrackIndex >= 0) {
				Debug.Log("Remove Command Set_0"+(removeTrackIndex+1));
				// The object is looked up by a name built from the one-based remove index, so
				// index 0 finds Set_01.
				GameObject obj = GameObject.Find("Set_0"+(removeTrackIndex+1));
				if(obj) Destroy(obj);
			}
		}
	}
	
	/// <summary>
	/// Returns the first matching position, so duplicates resolve to the earliest; returns -1 when
	/// nothing matches.
	/// </summary>
	public int findAddTrackIndex(int number) {
		for (int i = 0; i < addPointIndexes.Length; i++) {
			if(number == addPointIndexes[i]) return i;
		}
		return -1;
	}
	
	public int findRemoveTrackIndex(int number) {
		for (int i = 0; i < removePointIndexes.Length; i++) {
			if(number == removePointIndexes[i]) {
				return i;
			}
		}
		return -1;
	}
}
