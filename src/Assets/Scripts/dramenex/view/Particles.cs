/*
 * A View that fetches its object's ParticleSystem once at init; GetComponent forwards to the
 * wrapped GameObject.
 */
using UnityEngine;

namespace dramenex.view {
	public class Particles : View {

		public ParticleSystem particleSystem;

		public Particles(string asset):base(asset) {
		}

		protected override void init() {
			base.init();
			particleSystem = go.GetComponent<ParticleSystem>();
		}

		public T GetComponent<T>() {
			return go.GetComponent<T>();
		}
	}
}
