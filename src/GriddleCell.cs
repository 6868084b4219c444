/*
 * Runs one cell of the picture grid. Awake picks a mobile or desktop painter that implements
 * ICell. Hover, painting, checking and progress loading are handed to that painter. The Unity
 * mouse events and fSetStartPoint write start and end points, paint flags and hover sprites into
 * the shared Griddle.gate state. fBreak filters input first. Coroutines fade a filled cell in or
 * blink it out, and small helpers serve shadows, tutorial markers, the finishing animation and
 * bonus money.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GriddleCell : MonoBehaviour {
	/// <summary>
	/// Share of screen width on the left edge where pointer input is ignored. fBreak uses 0.83 as
	/// the matching right-edge limit.
	/// </summary>
	private const float GRIDDLE_DEATH_ZONE = 0.17f;
	
	public Transform cellTransform;
	public int X;
	public int Y;
	public bool MustPaint;
	public int typeCell = Griddle.notPaint;
	
	[Header("Sprites")]
	public SpriteRenderer cell;
	public SpriteRenderer shadow;
	public SpriteRenderer onHover;
	public TextMesh number;
	public MeshRenderer numberMesh;
	public SpriteRenderer blink;
	public SpriteRenderer paintCell;
	public Collider2D theCollider;
	public SpriteRenderer tutorialSelector;
	
	[HideInInspector]
	public Griddle_Desc GDesc;
	[HideInInspector]
	public Griddle_Bonus GB;
	[HideInInspector]
	public GriddleCellController GCC;
	private ValueOfColor V;
	private ValueOfColor V2;
	private ICell cellPainter;
	
	
	
	private void Awake () {
		if(Status.isMobile) {
			cellPainter = new GriddleCellPainterMobile(this);
		}
		else {
			cellPainter = new GriddleCellPainter(this);
		}
	}
	
	private void fSetArdessX (int x) {
		X = x;
	}
	private void fSetArdessY (int y) {
		Y = y;
	}
	
	/// <summary>
	/// Caches the singletons, hides every cell sprite, and sets MustPaint by comparing this cell's
	/// controlCells entry with Griddle.paint. Progress is loaded last, after MustPaint is known.
	/// </summary>
	private void fBeforeStart () {
		GDesc = Griddle_Desc.gate;
		GB = Griddle_Bonus.gate;
		GCC = GriddleCellController.gate;
		cell.enabled = false;
		shadow.enabled = false;
		onHover.enabled = false;
		numberMesh.enabled = false;
		
		MustPaint = Griddle.gate.controlCells[X, Y] == Griddle.paint;
		cellPainter.fLoadProgress();
	}
	/// <summary>
	/// Returns true when input should be ignored: paused, a tutorial cell allowed for no action,
	/// the pointer in a side margin, the board moving or zooming, or the controller's isPained flag
	/// set. With a 1000-pixel-wide screen, x below 170 or above 830 is rejected.
	/// </summary>
	private bool fBreak () {
		if(Status.onPause) {
			return true;
		}
		if(Tutorial_Static.enable && !Tutorial_Static.okAvaliable[X,Y] && !Tutorial_Static.crossAvaliable[X,Y] && !Tutorial_Static.avaliable[X,Y]) {
			return true;
		}
		if(Input.mousePosition.x < Screen.width * GRIDDLE_DEATH_ZONE || Input.mousePosition.x > Screen.width*0.83f) {
			return true;
		}
		if (Griddle.gate.onMoved || Griddle.gate.onZoomed) {
			return true;
		}
		if (GriddleCellController.isPained) {
			return true;
		}
		return false;
	}
	
	private void OnMouseOver () {
		if(Status.onPause) {
			return;
		}
		cellPainter.OnMouseOver();
	}
	
	public IEnumerator fSetStartPoint (bool cross, bool oneClick, float timeout = 0) {
		// fBreak is checked only before the optional wait. After the wait only the shift, click
		// and cancel-delay flags are rechecked.
		if(!fBreak()) {
			if(timeout > 0) {
				yield return new WaitForSeconds(timeout);
			}
			if(!Griddle.gate.isShifted && !Griddle.gate.isCellClicked && !Griddle_Mover.cancelCellDelay) {
				Griddle.gate.startPoint[0] = X;
				Griddle.gate.startPoint[1] = Y;
				
				// The end point starts equal to the start point, so the drag begins as a
				// single-cell selection.
				Griddle.gate.endPoint[0] = X;
				Griddle.gate.endPoint[1] = Y;
				
				Griddle.gate.isPaint = true;
				Griddle.gate.isStartPaint = true;
				// The flag is stored inverted: cross true gives isTypeCross false and the OnHover
				// sprite.
				Griddle.gate.isTypeCross = !cross;
				if(Status.isMobile) {
					GCC.fShowShadow(X, Y);
				}
				
				if(cross) {
					Griddle.gate.typeCellHover = GDesc.OnHover;
				}
				else {
					Griddle.gate.typeCellHover = GDesc.OnHoverCross;
				}
				
				
				// A single click closes the paint stroke at once instead of waiting for a drag.
				if(oneClick) {
					GCC.fEndPaint();
				}
			}
		}
	}
	
	private void OnMouseEnter () {
		if(fBreak()) {
			return;
		}
		if(!Griddle.gate.isPaint) {
			if(!Status.isMobile) {
				onHover.enabled = true;
				if(Griddle.gate.paintType[0] == 0) {
					onHover.sprite = GDesc.OnHover;
				}
				else {
					onHover.sprite = GDesc.OnHoverCross;
				}
			}
		}
		else {
			Griddle.gate.endPoint[0] = X;
			Griddle.gate.endPoint[1] = Y;
			GCC.fEndPointType();
		}
		if(!Status.isMobile) {
			GCC.fShowShadow(X, Y);
		}
	}
	private void OnMouseExit () {
		if(!Griddle.gate.isPaint) {
			onHover.enabled = false;
			onHover.sprite = GDesc.Null;
		}
		if(!Status.isMobile) {
			// Shadows are cleared only when leaving a border cell. Moving between inner cells
			// fires OnMouseEnter on the neighbour, which redraws them on desktop.
			if(X == Griddle.gate.girdSize[0]-1 || Y == Griddle.gate.girdSize[1]-1 || X == 0 || Y == 0) {
				GCC.fHideAllShadow();
			}
		}
	}
	
	public void fClear () {
		onHover.enabled = false;
		onHover.sprite = GDesc.Null;
		numberMesh.enabled = false;
		number.text = string.Empty;
	}
	
	public void fSetShadow (int x, int y) {
		shadow.enabled = true;
		// Every cell gets its shadow renderer on, but only cells sharing the pointer's X or Y show
		// the Shadow sprite. With the pointer at (2,3), cell (2,5) is shaded and (4,4) is not.
		shadow.sprite = (X == x || Y == y)?GDesc.Shadow:GDesc.Null;
	}
	public void fHideShadow () {
		shadow.enabled = false;
		shadow.sprite = GDesc.Null;
	}
	
	public void fLetsPaint (float timeout) {
		cellPainter.fLetsPaint(timeout);
	}
	public void fLetsPaintToltip (float timeout) {
		cellPainter.fLetsPaintToltip(timeout);
	}
	public void fCheck () {
		cellPainter.fCheck();
	}
	
	public IEnumerator fShowSprite (float wait) {
		// The sprite starts as fully transparent white, the sound after the wait depends on
		// whether the sprite is Paint or a cross, and then it fades to opaque white.
		Color target = Color.white;
		cell.color = new Color(
			target.r,
			target.g,
			target.b,
			0f
		);
		yield return new WaitForSeconds(wait);
		
		if(cell.sprite == GDesc.Paint) {
			AudioManager.gate.fPlaySound(AudioKeys.filled);
		}
		else {
			AudioManager.gate.fPlaySound(AudioKeys.crossedOut);
		}
		
		Value fade = new Value();
		fade.fSetSpeed(cell.color, target, 0.125f);
		// Steps 0.125 × frameRate times at timeStep intervals; at 25 fps that is 4 steps,
		// 0.16 s.
		for(float i = 0; i < 0.125f*Const.frameRate; i++) {
			yield return new WaitForSeconds(Const.timeStep);
			cell.color = fade.fMoveTowards(cell.color, target);
		}
	}
	
	public void fFinish () {
		shadow.enabled = false;
		shadow.sprite = GDesc.Null;
		fClear();
		theCollider.enabled = false;
	}
	
	public IEnumerator fBlink () {
		cell.enabled = true;
		cell.sprite = GDesc.Paint;
		cell.color = Color.white;
		Color target = new Color(1f, 1f, 1f, 0f);
		Value fade = new Value();
		fade.fSetSpeed(cell.color, target, 0.6f);
		// 0.6 × frameRate steps; at 25 fps that is 16 (0.6f × 25 is just over 15), then the cell is reset to empty
		// white.
		for(float i = 0; i < 0.6f*Const.frameRate; i++) {
			cell.color = fade.fMoveTowards(cell.color, target);
			yield return new WaitForSeconds(Const.timeStep);
		}
		cell.enabled = false;
		cell.sprite = GDesc.Null;
		cell.color = Color.white;
	}
	
	public void fTutorailShowCell(bool b) {
		cell.enabled = true;
		
		if(b) {
			cell.sprite = GDesc.Paint;
		}
		else {
			cell.sprite = GDesc.Cross;
		}
	}
	public void fBlinkBoard() {
		tutorialSelector.enabled = true;
		tutorialSelector.sprite = GDesc.tutorialBoard;
	}
	
	public void fResetSprites() {
		cell.enabled = false;
		cell.sprite = GDesc.Null;
	}
	public void fResetBoard() {
		tutorialSelector.enabled = false;
		tutorialSelector.sprite = GDesc.Null;
	}
	
	public void fSetEndPoint(int i) {
		onHover.enabled = true;
		onHover.sprite = GDesc.OnHover;
		numberMesh.enabled = true;
		// Adding string.Empty turns the count into the label text.
		number.text = i + string.Empty;
		GCC.fShowShadow(X, Y);
	}
	
	public void fUseBonusMoney () {
		SpecialMoney.moneyNum++;
		GDesc.fSpawnSpecialMoney(transform.position);
	}
}
