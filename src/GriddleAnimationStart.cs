/*
 * Plays the board's opening animation once the object starts. Start pauses the game and shows a
 * lock button. It snaps panels, images, numbers and, when any cell is painted, the cells to their
 * hidden state, building an interpolator for each. FixedUpdate steps them all towards their shown
 * state. After startAnimationTime plus a short margin, fEnd drops the interpolators, hides the
 * lock button and disables the component. It unpauses the game only when the tutorial is not
 * active.
 */
using UnityEngine;

public class GriddleAnimationStart : MonoBehaviour {
	public GriddleAnimation GA;
	/// <summary>
	/// Extra seconds added to startAnimationTime before fEnd, so the stepping runs slightly longer
	/// than the animation itself.
	/// </summary>
	private const float SYNCHRONIZED = 0.2f;
	public GameObject pauseLockButton;
	
	private void Start () {
		Status.onPause = true;
		
		enabled = true;
		pauseLockButton.SetActive(true);
		
		fPreparePanel();
		fPrepareImages();
		fPrepareNumbers();
		// The same count check guards both this call and fStartCell in FixedUpdate, so vCell is
		// built whenever it is used.
		if(Griddle.gate.paintedCellsCount > 0) {
			fPrepareCells();
		}
		Invoke("fEnd", GA.startAnimationTime + SYNCHRONIZED);
	}
	
	private ValueOfVector2[] vPanel;
	private ValueOfColor vImages;
	/// <summary>
	/// One interpolator per number, unlike the shared image and cell ones, because each number
	/// fades in to its own starting colour.
	/// </summary>
	private ValueOfColor[] vNumbers;
	private ValueOfColor vCell;
	
	private void fPreparePanel() {
		vPanel = new ValueOfVector2[GA.panels.Length];
		for(int i = 0; i < GA.panels.Length; i++) {
			GA.panels[i].anchoredPosition = GA.hidePanels[i];
			vPanel[i] = new ValueOfVector2(GA.hidePanels[i], GA.showPanels[i], GA.startAnimationTime);
		}
	}
	private void fPrepareImages() {
		vImages = new ValueOfColor(GA.hide, GA.show, GA.startAnimationTime);
		for(int i = 0; i < GA.griddleShowedImages.Count; i++) {
			GA.griddleShowedImages[i].color = GA.hide;
		}
	}
	private void fPrepareNumbers() {
		vNumbers = new ValueOfColor[GA.griddleNumbers.Count];
		for(int i = 0; i < GA.griddleNumbers.Count; i++) {
			// The number's current colour is read as the fade target before the colour is
			// overwritten with its alpha-0 copy.
			Color col = GA.griddleNumbers[i].color;
			col = new Color(col.r, col.g, col.b, 0f);
			vNumbers[i] = new ValueOfColor(
				col, GA.griddleNumbers[i].color, GA.startAnimationTime
			);
			
			GA.griddleNumbers[i].color = col;
		}
	}
	private void fPrepareCells() {
		vCell = new ValueOfColor(
			GA.hide, GA.show, GA.startAnimationTime
		);
		for(int i = 0; i < Griddle.gate.girdSize[0]; i++) {
			for(int j = 0; j < Griddle.gate.girdSize[1]; j++) {
				Griddle.gate.cellsScript[i, j].cell.color = GA.hide;
			}
		}
	}
	
	private void FixedUpdate () {
		fStartPanel();
		fStartImages();
		fStartNumbers();
		if(Griddle.gate.paintedCellsCount > 0) {
			fStartCell();
		}
	}
	private void fStartPanel() {
		for(int i = 0; i < GA.panels.Length; i++) {
			GA.panels[i].anchoredPosition = vPanel[i].fMoveTowards(GA.panels[i].anchoredPosition);
		}
	}
	private void fStartImages() {
		for(int i = 0; i < GA.griddleShowedImages.Count; i++) {
			GA.griddleShowedImages[i].color = vImages.fMoveTowards(GA.griddleShowedImages[i].color);
		}
	}
	private void fStartNumbers() {
		for(int i = 0; i < GA.griddleNumbers.Count; i++) {
			GA.griddleNumbers[i].color = vNumbers[i].fMoveTowards(GA.griddleNumbers[i].color);
		}
	}
	private void fStartCell() {
		for(int i = 0; i < Griddle.gate.girdSize[0]; i++) {
			for(int j = 0; j < Griddle.gate.girdSize[1]; j++) {
				Griddle.gate.cellsScript[i, j].cell.color = vCell.fMoveTowards(
					Griddle.gate.cellsScript[i, j].cell.color
				);
			}
		}
	}
	
	private void fEnd() {
		vPanel = null;
		vImages = null;
		vNumbers = null;
		vCell = null;
		pauseLockButton.SetActive(false);
		enabled = false;
		
		// While the tutorial runs, the pause set in Start is left on here.
		if(!Tutorial_Static.enable) {
			Status.onPause = false;
		}
	}
}
