// Stand-in for the DOTween plug-in (DG.Tweening): the two tweens the game calls, run by the engine's frame loop.
using UnityEngine;

namespace DG.Tweening {
	public static class ShortcutExtensions {
		// shakes around wherever the object moves meanwhile, and ends where it would be without the shake
		public static void DOShakePosition(this Transform target, float duration, float strength) {
			Vector3 offset = Vector3.zero;
			float t = 0f;
			Engine.everyFrame(dt => {
				if(target == null) return true;
				t += dt;
				Vector3 next = t < duration ? Random.insideUnitSphere * strength : Vector3.zero;
				target.position = target.position - offset + next;
				offset = next;
				return t >= duration;
			});
		}

		public static void DOMove(this Transform target, Vector3 endValue, float duration) {
			Vector3 start = target.position;
			float t = 0f;
			Engine.everyFrame(dt => {
				if(target == null) return true;
				t += dt;
				float k = duration > 0f ? System.Math.Min(1f, t / duration) : 1f;
				target.position = start + (endValue - start) * k;
				return k >= 1f;
			});
		}
	}
}
