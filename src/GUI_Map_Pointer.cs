/*
 * Lets the player scroll the map by pressing this element. A short tap moves the map one step of
 * speed. Holding longer than CLICK_DELAY starts a steady scroll of speed units per second and
 * disables MapMove so its drag handling stays out of the way. Release re-enables MapMove.
 */
using UnityEngine;
using UnityEngine.EventSystems;

    //показывают, что управлять картой можно
    public class GUI_Map_Pointer : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private const float CLICK_DELAY = 0.15f;

        public float speed;
        public MapMove MM;

        private bool move;

        public void OnPointerDown(PointerEventData eventData) 
        {
            Invoke("fStartMove", CLICK_DELAY);
        }

        void fStartMove()
        {
            move = true;
            MM.enabled = false;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // If the press ended before fStartMove ran, it counts as a tap, and CancelInvoke drops
            // the pending scroll start.
            if (!move)
                MM.fSetPosition(MM.maps[0].anchoredPosition.y + speed);

            CancelInvoke();
            move = false;
            MM.enabled = true;
        }

        private void Update()
        {
            if (Input.GetMouseButton(0))
            {
                if (move)
                    MM.fSetPosition(MM.maps[0].anchoredPosition.y + speed * Time.deltaTime);
            }
            else
            {
                move = false;
                MM.enabled = true;
            }
        }
    }
