// Stand-in for Standard Assets' aircraft controller: only the members that src/ calls.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane {
	public class AeroplaneController : MonoBehaviour {
		// Held by Immobilize, freed by Reset.
		public bool immobilized;

		public void Immobilize() {
			immobilized = true;
		}

		public void Reset() {
			immobilized = false;
		}
	}
}
