// Stand-in for UnitySteer2D's AutonomousVehicle2D: swims straight from where it appeared through the world's centre.
using System;
using UnityEngine;

namespace UnitySteer2D.Behaviors {
	public class AutonomousVehicle2D : MonoBehaviour {
		public float speed = 80;
		bool canMove = true;
		[NonSerialized] bool aimed;
		[NonSerialized] Vector2 heading;

		public bool CanMove { get { return canMove; } set { canMove = value; } }

		void Update() {
			if (!aimed) {
				aimed = true;
				Vector2 p = transform.position;
				heading = p.magnitude == 0 ? new Vector2(1, 0) : (Vector2.zero - p).normalized;
			}
			Rigidbody2D body = GetComponent<Rigidbody2D>();
			if (canMove && body != null) body.velocity = heading * speed;
		}
	}
}
