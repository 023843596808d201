using System;
using UnityEngine;

/// <summary>
/// The world map's pan and zoom, on the map's camera: dragging with the mouse moves the camera,
/// the mouse wheel zooms. ZoomLevel runs from 0 (fully zoomed in) to 1 (fully zoomed out); clouds
/// and level buttons listen to ZoomLevelChange to fade and show or hide. The camera's size follows
/// the zoom, and its position stays within the bounds made for the nearest aspect ratio.
/// </summary>
public class Pan : MonoBehaviour
{
	/// <summary>
	/// The map's Pan, set in Awake and cleared when that Pan is destroyed.
	/// </summary>
	public static Pan Instance { get; private set; }

	/// <summary>
	/// How far the map moves per unit of drag. The developer console sets it (MapSetPanSpeed).
	/// </summary>
	public float panSpeed = 1f;

	[SerializeField] private float zoomLevel;

	/// <summary>
	/// One set a screen shape: boundsX/boundsY hold the camera fully zoomed in, maxBoundsX/maxBoundsY
	/// fully zoomed out, and zoomBounds gives the camera's orthographicSize at each end.
	/// </summary>
	[SerializeField] private PanBounds[] bounds;

	private Camera mapCamera;

	private bool interactable = true;

	/// <summary>
	/// Raised with the new ZoomLevel whenever it changes.
	/// </summary>
	public event Action<float> ZoomLevelChange;

	/// <summary>
	/// Percent of zoom, 0 to 1.
	/// </summary>
	public float ZoomLevel { get { return zoomLevel; } }

	public void ToggleInteraction(bool on)
	{
		interactable = on;
	}

	/// <summary>
	/// The player's zoom: clamped to 0..1 and ignored while interaction is off. ZoomLevelChange is
	/// raised only when the value actually changes.
	/// </summary>
	private void SetZoomLevel(float zoomPercentage)
	{
		if (!interactable)
		{
			return;
		}
		float clamped = Mathf.Clamp01(zoomPercentage);
		if (Mathf.Approximately(clamped, zoomLevel))
		{
			return;
		}
		zoomLevel = clamped;
		Fit();
		if (ZoomLevelChange != null)
		{
			ZoomLevelChange(zoomLevel);
		}
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		mapCamera = GetComponent<Camera>();
		Fit();
	}

	/// <summary>
	/// The set of bounds whose aspectRatio is nearest the camera's.
	/// </summary>
	private PanBounds Bounds
	{
		get
		{
			PanBounds nearest = bounds[0];
			foreach (PanBounds set in bounds)
			{
				if (Mathf.Abs(set.aspectRatio - mapCamera.aspect) < Mathf.Abs(nearest.aspectRatio - mapCamera.aspect))
				{
					nearest = set;
				}
			}
			return nearest;
		}
	}

	/// <summary>
	/// Sizes the camera for the zoom and brings it back within the bounds for that zoom.
	/// </summary>
	private void Fit()
	{
		PanBounds set = Bounds;
		mapCamera.orthographicSize = Mathf.Lerp(set.zoomBounds.x, set.zoomBounds.y, zoomLevel);
		Vector2 x = Vector2.Lerp(set.boundsX, set.maxBoundsX, zoomLevel);
		Vector2 y = Vector2.Lerp(set.boundsY, set.maxBoundsY, zoomLevel);
		Vector3 position = transform.position;
		transform.position = new Vector3(Mathf.Clamp(position.x, x.x, x.y), Mathf.Clamp(position.y, y.x, y.y), position.z);
	}

	private void Update()
	{
		// Scrolling up zooms in.
		SetZoomLevel(zoomLevel - Input.GetAxis("Mouse ScrollWheel"));
		if (interactable && Input.GetMouseButton(0))
		{
			// The map follows the drag, so the camera moves the other way.
			transform.Translate(new Vector3(-Input.GetAxis("Mouse X"), -Input.GetAxis("Mouse Y"), 0) * panSpeed);
			Fit();
		}
	}

	private void OnDestroy()
	{
		// A later map's Pan may already have replaced this one.
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
