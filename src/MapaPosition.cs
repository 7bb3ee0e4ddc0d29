using System;
using UnityEngine;

public class MapaPosition : MonoBehaviour
{
	private void Start()
	{
		this.tr = base.transform;
		this.rtr = base.GetComponent<RectTransform>();
	}

	private void OnEnable()
	{
		// OnEnable runs before Start, so the references are cached here too.
		this.tr = base.transform;
		this.rtr = base.GetComponent<RectTransform>();
		if (!this.CanBeRotated)
		{
			this.tr.eulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(0f, 360f));
		}
	}

	private void Update()
	{
		if (this.pltr != null)
		{
			this.tr.localPosition = new Vector3(this.pltr.position.x * this.kx + this.cx, this.pltr.position.z * this.ky + this.cy, 0f);
			if (this.CanBeScaled)
			{
				// Marker size grows with height: y = 0 gives 25 and y = 100 gives 30, clamped to
				// the range 15–35.
				float num = Mathf.Clamp(25f + this.pltr.position.y * 0.05f, 15f, 35f);
				this.rtr.sizeDelta = new Vector2(num, num);
			}
			if (this.CanBeRotated)
			{
				// Negated because world yaw and UI z rotation turn in opposite directions.
				this.tr.eulerAngles = new Vector3(0f, 0f, -this.pltr.eulerAngles.y);
			}
		}
		else
		{
			this.tr.localPosition = new Vector3(90000f, 90000f, 0f);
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
