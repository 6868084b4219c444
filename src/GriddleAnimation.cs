/*
 * Plays the board's closing animation from shared settings. GriddleAnimation only holds inspector
 * data: timings, show and hide colours, panel positions and renderer lists. GriddleAnimationFinish
 * stays idle until fFinish is called. fFinish snaps every target to its starting state and builds
 * one interpolator per fade or move. It then schedules two timed calls: fStartFinishCell begins
 * the colour fades, and fEnd later turns renderers off and drops the interpolators. FixedUpdate
 * moves the panels on every step from the start, but runs the image, number and cell fades only
 * once finishCell is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class GriddleAnimation : MonoBehaviour {
	public float startAnimationTime;
	public float finishAnimationTime;
	public float animationTimeout;
	
	public float finishColorAnimationTime;
	
	public Color show;
	public Color hide;
	
	public Color showNumbers;
	public Color hideNumbers;
	
	public RectTransform[] panels;
	/// <summary>
	/// Matched by index with panels: panels[i] travels between showPanels[i] and hidePanels[i].
	/// Both arrays must be at least as long as panels.
	/// </summary>
	public Vector2[] showPanels;
	public Vector2[] hidePanels;
	
	public List<SpriteRenderer> griddleShowedImages;
	
	public List<SpriteRenderer> griddleHidedImages;
	
	public List<TMPro.TextMeshPro> griddleNumbers;
}

public class GriddleAnimationFinish : MonoBehaviour {
	public GriddleAnimation GA;
	public GriddleNumberAnimation GNA;
	
	private void Awake () {
		// Kept disabled so FixedUpdate cannot reach the interpolators before fFinish has built
		// them.
		enabled = false;
	}
	
	private ValueOfVector2[] vPanel;
	private ValueOfColor vImages;
	private ValueOfColor vNumbers;
	private ValueOfColor vCell;
	private ValueOfColor[,] vCell2;
	
	/// <summary>
	/// Set by fStartFinishCell. Until then FixedUpdate moves only the panels.
	/// </summary>
	private bool finishCell;
	public void fFinish() {
		enabled = true;
		fPreparePanel();
		fPrepareImages();
		fPrepareNumbers();
		fPrepareCells();
		
		// For example, with finishAnimationTime 1, animationTimeout 0.5 and
		// finishColorAnimationTime 2, the colour fades start at 1.5 s and fEnd runs at 3.5 s, so
		// fEnd comes a full colour-fade length after the fades begin.
		Invoke("fStartFinishCell", GA.finishAnimationTime + GA.animationTimeout);
		Invoke("fEnd", GA.finishAnimationTime + GA.animationTimeout + GA.finishColorAnimationTime);
	}
	
	private void fPreparePanel() {
		vPanel = new ValueOfVector2[GA.panels.Length];
		for(int i = 0; i < GA.panels.Length; i++) {
			// Panels are snapped to their shown position first, so the move to hidePanels always
			// starts from the same place.
			GA.panels[i].anchoredPosition = GA.showPanels[i];
			vPanel[i] = new ValueOfVector2(GA.showPanels[i], GA.hidePanels[i], GA.finishAnimationTime);
		}
	}
	private void fPrepareImages() {
		vImages = new ValueOfColor(GA.show, GA.hide, GA.finishColorAnimationTime);
		
		// The hidden-image list is set to the show colour and later faded towards hide.
		for(int i = 0; i < GA.griddleHidedImages.Count; i++) {
			GA.griddleHidedImages[i].color = GA.show;
		}
	}
	private void fPrepareNumbers() {
		if(!Status.isMobile) {
			vNumbers = new ValueOfColor(GNA.fade, GA.hideNumbers, GA.finishColorAnimationTime);
			for(int i = 0; i < GA.griddleNumbers.Count; i++) {
				GA.griddleNumbers[i].color = GNA.fade;
			}
		}
		else {
			for(int i = 0; i < GA.griddleNumbers.Count; i++) {
				GA.griddleNumbers[i].gameObject.SetActive(false);
			}
		}
	}
	private void fPrepareCells() {
		vCell2 = new ValueOfColor[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];
		vCell = new ValueOfColor(
			GA.show, GA.hide, GA.finishColorAnimationTime
		);
		for(int i = 0; i < Griddle.gate.girdSize[0]; i++) {
			for(int j = 0; j < Griddle.gate.girdSize[1]; j++) {
				// Each cell's own fFinish clears its hover, shadow and number and disables its
				// collider before the fade starts.
				Griddle.gate.cellsScript[i, j].fFinish();
				Color col = Griddle.gate.coloredCells[i, j];
				// The paint layer takes the cell's stored colour at alpha 0. vCell2 then fades it
				// in to that full colour, while vCell fades the base cell from show to hide.
				Griddle.gate.cellsScript[i, j].paintCell.color = new Color(col.r, col.g, col.b, 0);
				vCell2[i, j] = new ValueOfColor(
					Griddle.gate.cellsScript[i, j].paintCell.color,
					col,
					GA.finishColorAnimationTime
				);
			}
		}
	}
	
	private void FixedUpdate () {
		fFinishPanel();
		if(finishCell) {
			fFinishImages();
			if(!Status.isMobile) {
				fFinishNumbers();
			}
			fFinishCell();
		}
	}
	private void fFinishPanel() {
		for(int i = 0; i < GA.panels.Length; i++) {
			GA.panels[i].anchoredPosition = vPanel[i].fMoveTowards(GA.panels[i].anchoredPosition);
		}
	}
	private void fFinishImages() {
		for(int i = 0; i < GA.griddleHidedImages.Count; i++) {
			GA.griddleHidedImages[i].color = vImages.fMoveTowards(GA.griddleHidedImages[i].color);
		}
	}
	private void fFinishNumbers() {
		for(int i = 0; i < GA.griddleNumbers.Count; i++) {
			GA.griddleNumbers[i].color = vNumbers.fMoveTowards(GA.griddleNumbers[i].color);
		}
	}
	
	private void fStartFinishCell() {
		finishCell = true;
		for(int i = 0; i < Griddle.gate.girdSize[0]; i++) {
			for(int j = 0; j < Griddle.gate.girdSize[1]; j++) {
				Griddle.gate.cellsScript[i, j].paintCell.enabled = true;
				Griddle.gate.cellsScript[i, j].blink.enabled = true;
			}
		}
	}
	
	private void fFinishCell() {
		for(int i = 0; i < Griddle.gate.girdSize[0]; i++) {
			for(int j = 0; j < Griddle.gate.girdSize[1]; j++) {
				Griddle.gate.cellsScript[i, j].cell.color = vCell.fMoveTowards(
					Griddle.gate.cellsScript[i, j].cell.color
				);
				
				Griddle.gate.cellsScript[i, j].paintCell.color = vCell2[i, j].fMoveTowards(
					Griddle.gate.cellsScript[i, j].paintCell.color
				);
			}
		}
	}
	
	private void fEnd() {
		for(int i = 0; i < GA.griddleHidedImages.Count; i++) {
			GA.griddleHidedImages[i].enabled = false;
		}
		if(!Status.isMobile) {
			for(int i = 0; i < GA.griddleNumbers.Count; i++) {
				GA.griddleNumbers[i].gameObject.SetActive(false);
			}
		}
		
		for(int i = 0; i < Griddle.gate.girdSize[0]; i++) {
			for(int j = 0; j < Griddle.gate.girdSize[1]; j++) {
				// Only the base cell sprite is disabled. The paint layer and blink, enabled in
				// fStartFinishCell, stay on with their final colours.
				Griddle.gate.cellsScript[i, j].cell.enabled = false;
			}
		}
		
		// Disabling before nulling the interpolators stops any later FixedUpdate from using them.
		enabled = false;
		vPanel = null;
		vImages = null;
		vNumbers = null;
		vCell = null;
		vCell2 = null;
	}
}
