using UnityEngine;
using SmoothMoves;

/// <summary>
/// The zombie the level prefabs carry; one class serves the four types, told apart by zombieName
/// ("ZombieRunner", "ZombieCrawler", "ZombieGas", "ZombieSleepwalker").
/// Prefab: the root (tag "Zombie", a BoxCollider, a Rigidbody, three AudioSources) has the children
/// "Body" (goRef, turned to face; the BoneAnimation is on it or below it), "Marker" (markerRef, over
/// the zombie under control), "MarkerStrategic" and "MarkerStrategicOther" (the planning view
/// markers, each with an animFade; these two are the hidingMarkers).
/// It walks the way it faces at moveSpeed and falls at selfGravity while nothing holds it up; a
/// paused or dead zombie stands still. Contacts go by the other object's tag: "Floor" and "Wall"
/// are solid (met from above it lands, from the side it turns round, from below it goes on),
/// "Spikes", "SpikesVertical" and "SpikesUpper" kill it, and a dead "Zombie" is solid too.
/// </summary>
public class Zombie : ZombieObject
{
	// The collider of the contact being handled, and the one the zombie stands on.
	private Collider contact;
	private Collider ground;

	protected override void Awake()
	{
		goRef = transform.Find("Body").gameObject;
		markerRef = transform.Find("Marker").gameObject;
		markerStrategicRef = transform.Find("MarkerStrategic").gameObject;
		markerStrategicOtherRef = transform.Find("MarkerStrategicOther").gameObject;
		boneAnimationObject = goRef.GetComponentInChildren<BoneAnimation>();
		hidingMarkers[0] = markerStrategicRef.GetComponent<animFade>();
		hidingMarkers[1] = markerStrategicOtherRef.GetComponent<animFade>();
		base.Awake();
	}

	/// <summary>
	/// Runs each fixed step while canMove. A zombie that walks off its ground starts to fall.
	/// </summary>
	public override void Moving()
	{
		if (isPaused || IS_CRASHED_ALL() || IS(st.CRASHED_SPIKES_UP))
			return;

		if (!IS(st.GROUNDED) || !StandsOn(ground))
			SET(st.FALLING);

		float dt = Time.fixedDeltaTime;
		setTemporaryVector((moveRight ? moveSpeedVal : -moveSpeedVal) * dt, IS(st.GROUNDED) ? 0f : -selfGravityVal * dt, 0f);
		myTransform.Translate(temporaryVector, Space.World);
	}

	public override void OnCollisionEnter(Collision collision)
	{
		if (IS_CRASHED_ALL() || IS(st.CRASHED_SPIKES_UP))
			return;

		contact = collision.collider;
		switch (collision.gameObject.tag)
		{
			case "Floor":
			case "Wall":
				CollideSolid();
				break;
			case "Spikes":
				CollideSpikes();
				break;
			case "SpikesVertical":
				CollideSpikesVertical();
				break;
			case "SpikesUpper":
				CollideSpikesUpper();
				break;
			case "Zombie":
				CollideAnotherZombie();
				break;
		}
	}

	// Tells the side of the contact by how the boxes overlap: a top under the lower half of the
	// zombie is ground, a bottom over its upper half is a ceiling, anything else is a wall.
	void CollideSolid()
	{
		Bounds me = zombieBoxCollider.bounds;
		float half = me.size.y * 0.5f;
		if (me.min.y >= contact.bounds.max.y - half)
			CollideFloor();
		else if (me.max.y <= contact.bounds.min.y + half)
			CollideCeiling();
		else
			CollideWallVertical();
	}

	/// <summary>
	/// Lands on top of the contact and stops the fall.
	/// </summary>
	public override void CollideFloor()
	{
		setTemporaryVector(0f, contact.bounds.max.y - zombieBoxCollider.bounds.min.y, 0f);
		myTransform.Translate(temporaryVector, Space.World);
		ground = contact;
		SET(st.GROUNDED);
	}

	/// <summary>
	/// Turns round and steps back out of the wall.
	/// </summary>
	public override void CollideWallVertical()
	{
		OppositeDirection();
		Bounds me = zombieBoxCollider.bounds;
		float shift = moveRight ? contact.bounds.max.x - me.min.x : contact.bounds.min.x - me.max.x;
		if ((moveRight && shift > 0f) || (!moveRight && shift < 0f))
		{
			setTemporaryVector(shift, 0f, 0f);
			myTransform.Translate(temporaryVector, Space.World);
		}
	}

	public override void CollideSpikes()
	{
		SET(st.CRASHED_SPIKES_HOR);
		Die();
	}

	public override void CollideSpikesVertical()
	{
		SET(st.CRASHED_SPIKES_VERT);
		Die();
	}

	/// <summary>
	/// Spikes overhead: the body stays where it is hit and keeps its rigidbody.
	/// </summary>
	public override void CollideSpikesUpper()
	{
		SET(st.CRASHED_SPIKES_UP);
		moveSpeedVal = 0.0f;
		Die();
	}

	/// <summary>
	/// A dead body is solid, so later zombies can walk over it; living zombies pass each other.
	/// </summary>
	public override void CollideAnotherZombie()
	{
		ZombieObject other = contact.GetComponent<ZombieObject>();
		if (other != null && (other.IS_CRASHED_ALL() || other.IS(st.CRASHED_SPIKES_UP)))
			CollideSolid();
	}

	/// <summary>
	/// Inside a CameraRegion's trigger box the follow camera keeps to that region.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		CameraRegion region = other.GetComponent<CameraRegion>();
		if (region == null)
			return;
		zombieCameraRegion = region;
		isCameraRegioned = true;
	}

	void OnTriggerExit(Collider other)
	{
		if (zombieCameraRegion != null && other.gameObject == zombieCameraRegion.gameObject)
			isCameraRegioned = false;
	}

	bool StandsOn(Collider c)
	{
		if (c == null || !c.gameObject.activeInHierarchy)
			return false;
		Bounds me = zombieBoxCollider.bounds;
		return me.max.x >= c.bounds.min.x && me.min.x <= c.bounds.max.x;
	}
}
