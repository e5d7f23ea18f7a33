/*
 * A melee enemy that chases the Ninja and punches or kicks it. Each physics step runs three stages
 * in order: ground check, then momentum choice, then movement and animation. Grounded must come
 * first because gravity is only added when airborne. An attack starts in TryAttack, and DealDamage
 * lands 0.25 s later after checking the range again. A hit from Damage cancels a pending strike,
 * knocks the Demon back and stuns it. It also lowers health until Death reports the kill to
 * Ninja.game.
 */
using UnityEngine;
using Pathfinding;
using System.Collections.Generic;


public class Demon : MonoBehaviour {
	[System.NonSerialized] public Ninja target;
	public int health = 0;
	public Vector2 aditionalHealthRange;
	public Transform trans;
	public Rigidbody rBody;
	public CapsuleCollider cap;
	public SpriteAnimations anim;
	public Seeker seeker;
	public float speed = 0.0f;
	public float gravity = 10.0f;
	public float meleeRange = 2.0f;
	public float stunDuration = 0.5f;
	public float attackDelay = 0.6f;
	public bool grounded = false;
	public Vector3 momentum;
	public bool attacking = false;
	public bool stunned = false;
	float stunEnd = 0;
	public List<GameObject> smackSounds = new List<GameObject>();
	[System.NonSerialized]
	public bool dead = false;
	float attackTimer = 0;

	// Use this for initialization
	void Start () {
		target = FindObjectOfType (typeof(Ninja)) as Ninja;
		// The integer overload returns -1, 0 or 1, so speed shifts by at most one.
		speed += Random.Range (-1, 2);
		if (aditionalHealthRange != Vector2.zero) {
			// The cast truncates. For example, a range of (1,3) gives almost always 1 or 2.
			health += (int)Random.Range (aditionalHealthRange.x, aditionalHealthRange.y);
		}
	}

	void FixedUpdate () {
		Grounded ();
		Prioritize ();
		Move ();
	}

	void Grounded () {
		// The ray starts at the centre and reaches half the capsule height plus a 0.08 margin.
		if (Physics.Raycast (trans.position, -trans.up, (cap.height / 2.0f + 0.08f))) {
			grounded = true;
			// On the ground, horizontal momentum decays 5% per step and falling speed is clipped
			// to zero.
			momentum = new Vector3 (momentum.x * 0.95f, Mathf.Max (momentum.y, 0), momentum.z * 0.95f);
		} else {
			grounded = false;
		}
	}

	void Prioritize () {
		if (stunned && !dead) {
			if (stunEnd < Time.timeSinceLevelLoad) {
				stunned = false;
				anim.Play ("Idle", true);
			}
		}
		
		

		if (target != null && !stunned && !dead && !attacking) { 
			Vector3 relativePosition = (target.trans.position - trans.position).normalized;
			// Chasing replaces horizontal momentum every step, so knockback lasts only while
			// stunned.
			momentum = new Vector3 ((relativePosition.normalized.x * speed), momentum.y, (relativePosition.normalized.z * speed));
		}

		//if not grounded : apply gravity
		if (!grounded) {
			// Gravity is subtracted once per fixed step and is not scaled by time.
			momentum = new Vector3 (momentum.x, momentum.y - gravity , momentum.z);
		}
	}


	void Move () {

		if (!dead) {
			if (momentum.x > 0) {
				anim.transform.localScale = new Vector3 (2f, 2f, 2f);
			} else if (momentum.x < 0) {
				anim.transform.localScale = new Vector3 (-2f, 2f, 2f);
			}
		}

		if (target != null && TryAttack ()) {

		} else if (grounded && !stunned && !dead && Mathf.Abs (momentum.x) > 0.01f) {
			anim.Play ("Run", false);
		} else if (!grounded && !stunned && !dead && momentum.y < -0.5f) {
			anim.Play ("Fall", false);
		}
		rBody.MovePosition (rBody.position + momentum * Time.deltaTime);
	}

	bool TryAttack () {
		if (dead || stunned) return false;
		if (Time.timeSinceLevelLoad > attackTimer) {
			Vector3 delta = target.trans.position - trans.position;
			if (DamageCriteria (delta)) {
				bool left = target.anim.transform.localScale.x > 0 ? false : true;
				// A dashing target facing this Demon dodges. For example, with the target to the
				// right (delta.x > 0) and facing left, no attack happens.
				if (target.dash && ((left && delta.x > 0) || (!left && delta.x < 0))) return false;
				attackTimer = Time.timeSinceLevelLoad + attackDelay;
				if (Random.value > 0.5f) {
					anim.Play ("Punch", true);
				} else {
					anim.Play ("Kick", true);
				}
				Invoke ("DealDamage", 0.25f);
				return true;
			}
		}
		return false;
	}

	private bool DamageCriteria (Vector3 delta) {
		// delta is not normalized, so the vertical offset itself must stay under 0.5.
		if (delta.sqrMagnitude < meleeRange * meleeRange && Mathf.Abs (Vector3.Dot (Vector3.up, delta)) < 0.5f) {
			return true;
		}
		return false;
	}

	void DealDamage () {
		Vector3 delta = target.trans.position - trans.position;
		if (DamageCriteria (delta)) {
			// smackSounds needs at least one entry. The spawned sound is destroyed after 2 s.
			Destroy (Instantiate (smackSounds[Mathf.Min(smackSounds.Count-1, Random.Range (0, smackSounds.Count))], trans.position, trans.rotation), 2.0f);
			target.Damage (this);
		}
	}

	public void Stun (Shuriken star = null) {
		stunned = true;
		stunEnd = Time.timeSinceLevelLoad + stunDuration;
	}

	void Defended () {
		
	}

	public void Damage (bool left, float impactForce = 0.01f) {
		// Being hit during the 0.25 s windup cancels the strike.
		if (IsInvoking ("DealDamage")) {
			CancelInvoke("DealDamage");
			Defended ();
		}
		Vector3 momentumAdd = Vector3.up * Random.value * 10.0f;
		if (left) {
			// A hit from the left pushes toward -x and turns the sprite to face +x.
			momentum = Vector3.right * -impactForce + momentumAdd;
			anim.transform.localScale = new Vector3 (2f, 2f, 2f);
		} else {
			anim.transform.localScale = new Vector3 (-2f, 2f, 2f);
			momentum = Vector3.right * impactForce + momentumAdd;
		}
		Stun ();
		health--;
		anim.Play ("Damage", true);
		if (health <= 0) {
			Death ();
		}
	}

	void Death () {
		Ninja.game.Kill ();
		dead = true;
		Destroy (gameObject, 0.8f);

		// The collider and gravity turn off so the corpse stops interacting during its 0.8 s
		// delay.
		cap.enabled = false;
		rBody.useGravity = false;
	}
}
