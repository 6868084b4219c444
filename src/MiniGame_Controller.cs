/*
 * Runs the card-matching mini-game. Cards find it through the static gate set in Awake. Start lays
 * out a grid of slots, places two copies of each prefab in random free slots, and counts them.
 * fCheckCard pairs face-up cards: a match sends both away, a mismatch flips both back. When the
 * count reaches zero, fFinish records the win, saves and returns to the map unless a trophy window
 * opened.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;


    //управляет миниигрой
    public class MiniGame_Controller : MonoBehaviour
    {
        public static MiniGame_Controller gate;

        public GameObject MainTeme;

        public GameObject[] CardPrefab;

        public MiniGame_Card First;
        public MiniGame_Card Second;
        public int Count;
        public int cardPerLine;
        public int cardPerColum;
        public Vector2 startPos;
        public Vector2 step;
        public float finishTime;
        public Trophies_GUI TGUI;
        private Collection<Vector3> Pos = new Collection<Vector3>();

        void fSetCardPosition()
        {
            for (int i = 0; i < cardPerLine; i++)
            {
                for (int j = 0; j < cardPerColum; j++)
                {
                    // The grid has cardPerLine × cardPerColum slots; it needs at least 2 ×
                    // CardPrefab.Length of them, for example 4 × 3 = 12 slots for 6 prefabs.
                    Pos.Add(new Vector3(startPos.x + step.x * i, startPos.y + step.y * j, 0));
                }
            }
        }
        // Use this for initialization
        void Awake()
        {
            gate = this;
            Count = 0;
        }

        void Start()
        {
            fSetCardPosition();
            fSpawnCard();
            Anal.gate.fSendScene();
            if(Audio_GriddleMusick.gate == null)
                Instantiate(MainTeme);
        }

        //Спавним карты, пока все не заполним
        void fSpawnCard()
        {
            for (int i = 0; i < CardPrefab.Length; i++)
                for (int j = 0; j < 2; j++)
                {
                    GameObject card = Instantiate(CardPrefab[i], fGetVector(), Quaternion.Euler(0, 0, 0));
                    card.transform.SetParent(transform);
                    Count++;
                }
        }

        //Проверяем обе карты, если все ок, удаляем их, иначе перевернем обратную сторону
        public void fCheckCard(MiniGame_Card card)
        {
            // The first card turned up is only stored; the second triggers the comparison.
            if (First == null)
            {
                First = card;
                return;
            }
            if (Second == null)
                Second = card;
          
            if (First.Number == Second.Number)
            {
                First.fAway();
                Second.fAway();
                // Count tracks cards still in play; each match removes two, and finishTime delays
                // the ending so the last pair can fly off.
                Count -= 2;
            }
            else
            {
                 First.fRotate();
                 Second.fRotate();
            }
            // Both slots are cleared after every comparison, so the next face-up card starts a new
            // pair.
            First = null;
            Second = null;
            if (Count < 1)
                Invoke("fFinish", finishTime);
        }
        void Update()
        {
            // Pressing keypad 0 ends the game at once through the same save path.
            if (Input.GetKeyDown(KeyCode.Keypad0))
                fFinish();
        }
        void fFinish()
        {
            // The mini-game flag is the one of the selected pack in PacksOfMiniGame.
            LVL.gate.MiniGame[System.Array.IndexOf(LVL.gate.PacksOfMiniGame, LVL.gate.PackSelect)] = true;
            TrophiesController.fAddMiniGame();
            ProfilerSaver.fSaveMiniGame();
            ProfilerSaver.fSaveTrophies();
            // Storing "Null" as the last scene follows the mini-game flag and trophy being saved,
            // and all of it is written by the single fSaveFile call.
            ProfilerLevelProgress.fSaveLastScene("Null");
            ProfilerSaver.fSaveFile();
            TGUI.fCheck();
            // If fCheck opened the trophy window, the return to the map is left to that window.
            if (!TGUI.trophiesWindow.activeInHierarchy)
                fToMap();
        }

        public void fToMap()
        {
            SceneManager.fLoadScene(Scenes.map);
        }

        Vector3 fGetVector()
        {
            // The chosen slot is removed, so no two cards share a position.
            Vector3 slot = Pos[UnityEngine.Random.Range(0, Pos.Count)];
            Pos.Remove(slot);
            return slot;
        }


    }
