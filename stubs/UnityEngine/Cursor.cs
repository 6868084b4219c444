// Stand-in for Unity's engine: Cursor, which records the cursor texture in Player.cursor.
namespace UnityEngine
{
    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Player.cursor = texture; }
    }
}
