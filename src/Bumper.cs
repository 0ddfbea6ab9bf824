using UnityEngine;


	public class Bumper : MonoBehaviour {

	public float timer = 10;
	public float Decay = 0.3f;
	public float force = 100;
	public float forceRadius = 1;

	void Update () {

		// Reset the force when pressing the left button of the mouse.
		if (Input.GetMouseButtonDown (0)) {
			timer = 10;
			Decay = 0.3f;
			force = 100;
		}

		timer -= Decay;
		force = 100 * timer;

		if (timer <= 0) {
			force = 1;
			Decay=0;
		}
	}

	/// <summary>
	/// Applies an explosion force von the origin-position of that GameObject.
	/// Hint: The method inclused a "forceRadius", a value that is significant
	/// enough to let the center of a game-object contact a other non-static game object
	/// </summary>
	void  OnCollisionStay ()
	{
		
		// Get all objects inside of the explosion-force.
		Collider[] objects = Physics.OverlapSphere (transform.position, forceRadius);
		
		// Iterate though all found colliders.
		foreach (Collider obj in objects) {

			// Applies an explosion-force to all rigidbodies inside of the sphere.
			if (obj.rigidbody) {
				obj.rigidbody.AddExplosionForce (force, transform.position, forceRadius);
			}

		}
		
	}
}
