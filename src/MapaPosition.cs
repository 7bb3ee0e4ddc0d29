/*
 * Projects a tracked transform's world X/Z onto this map marker's local position each frame,
 * optionally resizing it by height and turning it with the target's heading; without a target the
 * marker is parked far off-screen.
 */
using UnityEngine;

public class MapaPosition : MonoBehaviour
{
	private void Start()
	{
		tr = transform;
		rtr = GetComponent<RectTransform>();
	}

	private void OnEnable()
	{
		tr = transform;
		rtr = GetComponent<RectTransform>();
		// Non-rotating markers get a random fixed angle each time they are enabled.
		if (!CanBeRotated)
		{
			tr.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 360f));
		}
	}

	private void Update()
	{
		if (pltr != null)
		{
			tr.localPosition = new Vector3(pltr.position.x * kx + cx, pltr.position.z * ky + cy, 0f);
			if (CanBeScaled)
			{
				// Size grows with height, clamped; y = 100 gives 25 + 5 = 30.
				float size = Mathf.Clamp(25f + pltr.position.y * 0.05f, 15f, 35f);
				rtr.sizeDelta = new Vector2(size, size);
			}
			if (CanBeRotated)
			{
				tr.eulerAngles = new Vector3(0f, 0f, -pltr.eulerAngles.y);
			}
		}
		else
		{
			tr.localPosition = new Vector3(90000f, 90000f, 0f);
		}
	}

	private RectTransform rtr;

	private Transform tr;

	public Transform pltr;

	private RectTransform rt;

	public bool CanBeScaled;

	public bool CanBeRotated;

	public float cx = -88f;

	public float cy = 43.5f;

	public float kx = -0.54473686f;

	public float ky = 0.54210526f;
}
