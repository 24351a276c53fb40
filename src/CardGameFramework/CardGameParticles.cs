using UnityEngine;

namespace CardGameFramework
{
	public class CardGameParticles : MonoBehaviour
	{
		public static CardGameParticles Instance;

		public ParticleSystem goldParticle;

		public int goldParticleCount = 10;

		void Awake ()
		{
			Instance = this;
		}

		// A burst of gold particles at the target, scattered within distance of it.
		public void ShowGoldParticle (GameObject target, float distance)
		{
			goldParticle.transform.position = target.transform.position;
			ParticleSystem.ShapeModule shape = goldParticle.shape;
			shape.radius = distance;
			goldParticle.Emit (goldParticleCount);
		}
	}
}
