// Stand-in for the Forge3D effects plug-in: F3DRandomize scales its object randomly between
// MinScale and MaxScale each time it is enabled.
using UnityEngine;

namespace Forge3D {
	public class F3DRandomize : MonoBehaviour {
		public float MinScale { get; set; } = 1f;
		public float MaxScale { get; set; } = 1f;

		void OnEnable() {
			transform.localScale = Vector3.one * Random.Range(MinScale, MaxScale);
		}
	}
}
