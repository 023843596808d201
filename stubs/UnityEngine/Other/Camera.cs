// Stand-in for Unity's Camera, written from the game's callers: an orthographic-style mapping
// between screen pixels and world units, centred on the camera's position.
namespace UnityEngine
{
    /// <summary>Stand-in: a camera in the scene.</summary>
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object, or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (var camera in FindObjectsOfType<Camera>())
                    if (camera.enabled) return camera;
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;

        /// <summary>Half the height of the view in world units.</summary>
        public float orthographicSize { get; set; } = 5f;

        /// <summary>Width over height of the screen.</summary>
        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;

        private float WorldUnitsPerPixel => Screen.height == 0 ? 1f : 2f * orthographicSize / Screen.height;

        /// <summary>
        /// The screen centre maps to the camera's x and y; each pixel is 2 * orthographicSize /
        /// Screen.height world units. z is passed through as the distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            float unit = WorldUnitsPerPixel;
            return new Vector3(
                origin.x + (position.x - Screen.width / 2f) * unit,
                origin.y + (position.y - Screen.height / 2f) * unit,
                origin.z + position.z);
        }

        /// <summary>The inverse of ScreenToWorldPoint.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            float unit = WorldUnitsPerPixel;
            return new Vector3(
                (position.x - origin.x) / unit + Screen.width / 2f,
                (position.y - origin.y) / unit + Screen.height / 2f,
                position.z - origin.z);
        }
    }
}
