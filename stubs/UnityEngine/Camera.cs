// Stand-in for Unity's engine: an orthographic Camera, for turning screen points into world points.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // The view is 2 * orthographicSize high, as wide as the screen's aspect, centred on the camera; z is the distance in front of it.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(c.x + (position.x / Screen.width * 2f - 1f) * w, c.y + (position.y / Screen.height * 2f - 1f) * h, c.z + position.z);
        }
    }
}
