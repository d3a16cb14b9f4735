/*
 * Destroys its GameObject once the attached ParticleSystem is no longer alive, meaning it has
 * stopped emitting and has no live particles.
 */
using UnityEngine;

public class FXAutoDestory : MonoBehaviour {

	private ParticleSystem mPS;

	void Start()
	{
		mPS = this.GetComponent<ParticleSystem>();
	}

	void Update()
	{
		if(mPS != null)
		{
			if(!mPS.IsAlive())
			{
				GameObject.Destroy(this.gameObject);

				mPS = null;
			}
		}
	}

}
