/*
 * Shows the life count and a countdown to the next life, refreshing every 0.25 seconds while lives
 * are enabled. Each tick adds one life once LVL.gate.NewLife has passed and lives are below the
 * maximum. It then sets the next NewLife from NewLifeConst, indexed by the current count.
 * fDecrementLife spends a life, starts the timer the same way, and saves the shop data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LifeController : MonoBehaviour
{
	private const float UPDATE_TIMEOUT = 0.25f;

	private const int HOURS_REMOVE_INDEX = 3;

	private const int MILISECONDS_REMOVE_INDEX = 5;

	public Text lifes;

	public Text time;

	public GameObject lifesObject;

	public bool updatingLifes;

	private string timeLeftText;

	private void Start()
	{
		this.lifesObject.SetActive(Status.useLifes);
		if (Status.useLifes)
			this.InvokeRepeating("fUpdateLifes", 0f, UPDATE_TIMEOUT);
	}

	public void fShowLifes()
	{
		this.lifes.text = LVL.gate.Lifes + string.Empty;
	}

	private void fUpdateLifes()
	{
		if (LVL.gate.Lifes < LVL.gate.LifesMax)
		{
			// A TimeSpan text such as 00:14:37.1234567 loses its first 3 characters and is cut
			// after 5, leaving 14:37.
			this.timeLeftText = LVL.gate.NewLife - DateTime.Now + string.Empty;
			this.timeLeftText = this.timeLeftText.Remove(0, HOURS_REMOVE_INDEX);
			this.time.text = this.timeLeftText.Remove(MILISECONDS_REMOVE_INDEX);
		}
		else
		{
			this.time.text = string.Empty;
		}
		this.fShowLifes();
		this.fCheckTimeOfNewLife();
	}

	private void fCheckTimeOfNewLife()
	{
		if (DateTime.Now >= LVL.gate.NewLife && LVL.gate.Lifes < LVL.gate.LifesMax)
		{
			LVL.gate.Lifes++;
			this.fShowLifes();
		}
		this.fSetTimeOfNewLife();
	}

	public void fDecrementLife()
	{
		// Never goes below zero. The timer still starts if it had already run out.
		if (LVL.gate.Lifes > 0)
			LVL.gate.Lifes--;
		this.fSetTimeOfNewLife();
		this.fShowLifes();
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveFile();
	}

	private void fSetTimeOfNewLife()
	{
		if (DateTime.Now >= LVL.gate.NewLife && LVL.gate.Lifes < LVL.gate.LifesMax)
		{
			// For example, with Lifes at 2 the wait is NewLifeConst[2]. The check above keeps a
			// timer that has not yet run out from restarting.
			LVL.gate.NewLife = DateTime.Now.Add(LVL.gate.NewLifeConst[LVL.gate.Lifes]);
			ProfilerSaver.fSaveShop();
			ProfilerSaver.fSaveFile();
		}
	}
}
