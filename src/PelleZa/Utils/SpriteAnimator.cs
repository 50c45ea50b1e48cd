/*
 * Plays frame-by-frame animations on this object's SpriteRenderer, using frame arrays taken from
 * SpriteContainer according to avatarType. A request stores the animation type and starts a
 * coroutine. Update restarts the stored request whenever nothing is marked as playing, so
 * disabling and re-enabling the object resumes the last animation. Idle loops restart themselves,
 * while a jump plays once, returns to idle and undoes any AdjustScaleTo or AdjustPosition offsets.
 */
using UnityEngine;
using System.Collections;

public class SpriteAnimator : MonoBehaviour
{

	/// <summary>
	/// Assigned in every Awake, so with several animators it points at the last one to wake.
	/// </summary>
	public static SpriteAnimator instance;

	public enum AnimationType
	{
		none,
		idle,
		idlemouth,
		jump
	};

	public enum AvatarType
	{
		girl,
		dog,
		pig,
		hen,
		cow
	};

	public AvatarType avatarType;

	/// <summary>
	/// Captured in Start. The Adjust methods offset from these values, and the end of a jump
	/// restores them.
	/// </summary>
	Vector3 _localScale;
	Vector3 _localPos;

	public Sprite[] IdleContent;
	public Sprite[] idleMouth;
	public Sprite[] jump;

	SpriteRenderer spriteHolder;
	bool isplaying;
	public AnimationType lastAnimationRequest = AnimationType.none;

	void Awake ()
	{
		instance = this;
		spriteHolder = GetComponent<SpriteRenderer> ();
		SetAvatarContent ();

	}

	void SetAvatarContent ()
	{
		switch (avatarType) {
		case AvatarType.girl:
			IdleContent = SpriteContainer.instance.girlIdleContent;
			idleMouth = SpriteContainer.instance.girlidleMouth;
			jump = SpriteContainer.instance.girljump;
			break;
		case AvatarType.dog:
			IdleContent = SpriteContainer.instance.dogIdleContent;
			idleMouth = SpriteContainer.instance.dogidleMouth;
			jump = SpriteContainer.instance.dogjump;
			break;
		case AvatarType.hen:
			IdleContent = SpriteContainer.instance.henIdleContent;
			idleMouth = SpriteContainer.instance.henidleMouth;
			jump = SpriteContainer.instance.henjump;
			break;
		case AvatarType.cow:
			IdleContent = SpriteContainer.instance.cowIdleContent;
			idleMouth = SpriteContainer.instance.cowidleMouth;
			jump = SpriteContainer.instance.cowjump;
			break;
		case AvatarType.pig:
			IdleContent = SpriteContainer.instance.pigIdleContent;
			idleMouth = SpriteContainer.instance.pigidleMouth;
			jump = SpriteContainer.instance.pigjump;
			break;
		}

	}

	// Use this for initialization
	void Start ()
	{
		_localScale = transform.localScale;
		_localPos = transform.localPosition;
	}

	void Update ()
	{
		if (!isplaying && SpriteContainer.instance) {
			StopAllAnimation ();
			// For AnimationType.none the coroutine matches no case and ends at once, but isplaying
			// stays true, so Update stops retrying.
			playAnimationType (lastAnimationRequest);
		}
	}

	public void playAnimationType (AnimationType animType)
	{
		isplaying = false;
		lastAnimationRequest = animType;
		if (isActiveAndEnabled) {
			StartCoroutine (playAnimation (animType));
			isplaying = true;
		}
	}

	public void StopAllAnimation ()
	{
		if (isActiveAndEnabled) {
			StopAllCoroutines ();
		}
	}

	public void AdjustScaleTo (Vector3 newScale)
	{
		// Offsets are added to the scale captured in Start. For a base of (1,1,1) and an offset of
		// (0.2,0.2,0), the result is (1.2,1.2,1).
		transform.localScale = _localScale + newScale;
	}

	public void AdjustPosition (Vector3 newPos)
	{
		transform.localPosition = _localPos + newPos;
	}


	IEnumerator playAnimation (AnimationType animType)
	{
		switch (animType) {
		case AnimationType.idle:
			{
				for (int i = 0; i < IdleContent.Length; i++) {
					spriteHolder.sprite = IdleContent [i];
					// WaitForSeconds cannot resume before the next frame, so at 60 fps each sprite
					// lasts about one frame rather than 0.01 s.
					yield return new WaitForSeconds (0.01f);//updateTime
				}
			}
			// Each cycle starts a fresh coroutine instead of looping, and StopAllAnimation still
			// ends it because it stops every coroutine on this behaviour.
			StartCoroutine (playAnimation (AnimationType.idle));
			break;
		case AnimationType.idlemouth:
			{
				for (int i = 0; i < idleMouth.Length; i++) {
					spriteHolder.sprite = idleMouth [i];
					yield return new WaitForSeconds (0.01f);//updateTime
				}
			}
			StartCoroutine (playAnimation (AnimationType.idlemouth));
			break;
		case AnimationType.jump:
			{
				for (int i = 0; i < jump.Length; i++) {
					spriteHolder.sprite = jump [i];
					yield return new WaitForSeconds (0.01f);//updateTime
				}
			}
			StartCoroutine (playAnimation (AnimationType.idle));
			transform.localScale = _localScale;
			transform.localPosition = _localPos;
			break;
		}
	}

	void OnDisable ()
	{
		// Clearing the flag lets Update restart lastAnimationRequest once the object is enabled
		// again.
		isplaying = false;
		StopAllAnimation ();
	}
}
