// Part of the stand-in for the Unity player: more of the "Gameplay" scene's content — an alien trooper that a
// player's bullet turns into a ragdoll, a homing rocket, a crash-test dummy, a crate that sheds its rigidbody, the
// parked car's navmesh obstacle that sleeps off screen, and the map camera following the player.
using UnityEngine;
using UnityStandardAssets.Utility;

public static class GameplayBehaviours
{
	public static void Add ()
	{
		// An alien (tag Enemy, asleep like the other enemies until woken): its body hides and its ragdoll is thrown on Kill.
		GameObject alien = Build.Obj ("AlienTrooper", null, "Enemy", new Vector3 (-6, 0, 12));
		alien.AddComponent<CapsuleCollider> ();
		alien.AddComponent<Rigidbody> ();
		alien.AddComponent<Animator> ();
		alien.AddComponent<NavMeshAgent> ().speed = 2;
		alien.AddComponent<WanderingAI> ();
		Build.Obj ("Floating_Alien_Effect", alien.transform).AddComponent<ParticleSystem> ();
		GameObject body = Build.Obj ("Body", alien.transform);
		body.AddComponent<SkinnedMeshRenderer> ();
		GameObject ragdoll = Build.Obj ("Ragdoll", alien.transform);
		GameObject pelvis = Build.Obj ("Pelvis", ragdoll.transform);
		pelvis.AddComponent<BoxCollider> ();
		ragdoll.SetActive (false);
		RagdollSetter setter = alien.AddComponent<RagdollSetter> ();
		Build.SetField (setter, "nonRagdollObjects", new[] { body });
		Build.SetField (setter, "ragdollObject", ragdoll);
		Build.SetField (setter, "pelvisRagdoll", pelvis.AddComponent<Rigidbody> ());
		alien.AddComponent<PreyRigidbodyFPSDrop> ();

		// The player's shot in flight (5 s): kills the enemy it hits.
		GameObject bullet = Build.Obj ("PlayerBullet", null, null, new Vector3 (-6, 1, 6));
		bullet.AddComponent<SphereCollider> ().radius = 0.2f;
		bullet.AddComponent<Rigidbody> ().useGravity = false;
		bullet.AddComponent<Bullet_Player> ().speed = 30;

		// An enemy rocket in flight (10 s), homing on the player's first form; it explodes on the player and hits it.
		GameObject rocket = Build.Obj ("Rocket", null, null, new Vector3 (0, 1, 40));
		rocket.transform.rotation = Quaternion.Euler (0, 180, 0);
		rocket.AddComponent<SphereCollider> ().isTrigger = true;
		Build.SetField (rocket.AddComponent<RocketController> (), "rocketExplosionEffect", Resources.Load ("Effects/Explosion"));

		// A crash-test dummy: its bones wait kinematic for Kill.
		GameObject dummy = Build.Obj ("CrashDummy", null, null, new Vector3 (10, 0, -4));
		dummy.AddComponent<Animator> ();
		dummy.AddComponent<CapsuleCollider> ();
		dummy.AddComponent<Rigidbody> ();
		GameObject gun = Build.Obj ("Gun", dummy.transform);
		gun.AddComponent<BoxCollider> ();
		gun.AddComponent<Rigidbody> ();
		Build.SetField (dummy.AddComponent<RagdollTest> (), "gun", gun.transform);

		GameObject crate = Build.Obj ("Crate", null, null, new Vector3 (-7, 0, -6));
		crate.AddComponent<BoxCollider> ();
		crate.AddComponent<Rigidbody> ();
		crate.AddComponent<RemoveRigidBody> ();

		GameObject parked = GameObject.Find ("ParkedCar");
		parked.AddComponent<NavMeshObstacle> ();
		GameObject shape = Build.Obj ("ObstacleRenderer", parked.transform);
		shape.AddComponent<MeshRenderer> ();
		shape.AddComponent<NavMeshObstacleHandling> ();

		GameObject map = Build.Obj ("MapCamera", null, null, new Vector3 (0, 40, -10));
		map.AddComponent<Camera> ().enabled = false;
		SmoothFollow follow = map.AddComponent<SmoothFollow> ();
		follow.target = GameObject.FindWithTag ("Player").transform;
		follow.distance = 10;
		follow.height = 40;
		Build.SetField (follow, "rotationDamping", 2f);
		Build.SetField (follow, "heightDamping", 2f);
	}
}
