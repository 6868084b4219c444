/*
 * Flips a memory card and flies it off when matched. fRotate sets the target angle and enables the
 * component, and Update turns the card there at Speed degrees per second, then disables itself. A
 * card that ends face up reports to MiniGame_Controller. Every step waits while Status.onPause is
 * set.
 */
using UnityEngine;
using System.Collections;

    public class MiniGame_Card : MonoBehaviour {

        private const float SPEED = 6;
        private const int DISTANCE = 1000;
        private const int MAX_RANDOM = 100;

        public int Number;
        public float Speed;
        public BoxCollider Click;

        private Vector3 Rot = new Vector3(0, 0, 0);

        private void OnMouseDown()
        {
            // Only a card whose target is face down takes clicks, so a card already turned up
            // can't be clicked again.
            if (Rot == Vector3.zero)
            fRotate();
        }

    public void fRotate()
    {
        if (Status.onPause)
            return;
        AudioManager.gate.fPlaySound(AudioKeys.card);
        // The target alternates between 0 and 180 degrees about Y, depending on the current angle.
        if (transform.eulerAngles == Vector3.zero)
            Rot = new Vector3(0, 180, 0);
        else
            Rot = Vector3.zero;
        // The collider stays off during the turn, so a card can't be clicked mid-turn.
        Click.enabled = false;
        enabled = true;
    }

        void Update()
        {
            if (Status.onPause)
                return;
             if (transform.rotation != Quaternion.Euler(Rot))
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Rot), Time.deltaTime * Speed);
             else
            {
                 Click.enabled = true;
                 enabled = false;
                //проверяем карту
                if (Rot != Vector3.zero)
                    MiniGame_Controller.gate.fCheckCard(this);
            }
        }

        public void fAway()
        {
          Click.enabled = false;
          enabled = false;
          StartCoroutine(fMove());
        }

        IEnumerator fMove()
        {
            // Range(0, 100) gives 0 to 99, so each axis picks -1 or 1 with equal odds.
            int x = Random.Range(0, MAX_RANDOM) < 50 ? -1 : 1;
            int y = Random.Range(0, MAX_RANDOM) < 50 ? -1 : 1;

            // The card is pulled 0.1 toward the viewer, then drifts diagonally at 6 units per
            // second for 1000 unpaused frames.
            transform.position -= new Vector3(0, 0, .1f);
            for (int i = 0; i < DISTANCE; )
            {
                if (!Status.onPause)
                {
                    transform.Translate(x * Time.deltaTime * SPEED, y * Time.deltaTime * SPEED, 0);
                    i++;
                }
                yield return null;
            }
        }
    }
