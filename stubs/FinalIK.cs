// Stand-in for the FinalIK plug-in (RootMotion.FinalIK): a limb IK component whose solver keeps its weights.
using UnityEngine;

namespace RootMotion.FinalIK {
	public class LimbIK : MonoBehaviour {
		public IKSolverLimb solver { get; private set; } = new IKSolverLimb();

		internal override Component copy() {
			LimbIK c = (LimbIK)base.copy();
			c.solver = new IKSolverLimb();
			return c;
		}
	}

	public class IKSolverLimb {
		public float IKPositionWeight { get; private set; }
		public float IKRotationWeight { get; private set; }

		public void SetIKPositionWeight(float weight) { IKPositionWeight = weight; }
		public void SetIKRotationWeight(float weight) { IKRotationWeight = weight; }
	}
}
