/*
 * Scrolls the map vertically by mouse drag. All map layers share one clamped y position, taken
 * from the first map. Start places the map at the furthest pack reached. Dragging is ignored while
 * any GUI window is open or the pointer is in the bottom band set by guiDownBorder.
 * GUI_Map_Pointer disables this component during its own scrolling.
 */
using System;
using UnityEngine;

                    //Перемещение карты

    public class MapMove : MonoBehaviour
    {
        private const float EDITOR_SCREEN_HEIGHT = 768f;

        public float Min, Max;
        public float speed;
        public RectTransform[] maps;
        public GUI_MapData GMD;
        public RectTransform[] look;
        [Range(0, 1)]
        public float guiDownBorder;
        public float shiftPosition;

        private float basePos;
        private float endPos;
        private float startPos;
        private bool move;

        private void Start()
        {
            // fGetLevelMax()[0] indexes look, so the map opens at the marker of the furthest pack
            // reached.
            fSetPosition(-look[LVL.gate.fGetLevelMax()[0]].anchoredPosition.y + shiftPosition);
        }

        void Update()
        {
            // With guiDownBorder 0.2, presses in the bottom fifth of the screen are left to the
            // GUI.
            if (GMD.fAnyWindowIsActive() || Input.mousePosition.y / Screen.height < guiDownBorder)
                return;

            if (Input.GetMouseButtonDown(0))
                fStartMove();

            if (Input.GetMouseButton(0) && move)
                fMove();

            if (Input.GetMouseButtonUp(0))
                fEndMove();
        }

        void fStartMove()
        {
            move = true;
            basePos = maps[0].anchoredPosition.y;
            startPos = Input.mousePosition.y;
        }

        void fMove()
        {
            endPos = Input.mousePosition.y;
            // The drag is scaled from screen pixels to 768 units per screen height, so a 540-pixel
            // drag on a 1080-pixel screen moves the map 384 units.
            fSetPosition(basePos + ((endPos - startPos) / Screen.height) * EDITOR_SCREEN_HEIGHT);
        }

        void fEndMove()
        {
           if (!Input.GetMouseButtonUp(0))
                return;

            move = false;
            basePos = maps[0].anchoredPosition.y;
            startPos = Input.mousePosition.y;
        }

        public void fSetPosition(float y)
        {
            foreach (RectTransform map in maps)
                map.anchoredPosition = new Vector2(0, Mathf.Clamp(y, Min, Max));
        }
    }
