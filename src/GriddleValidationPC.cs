/*
 * Checks the painted board against the numbers in Griddle.gate.nums. fValidate walks every row and
 * column and records painted runs by their start cell. For each number that equals the run at the
 * same index, a chain of rules decides whether to start that number's animation. The fields gs,
 * first, second, blockNumber and numbers describe the line and number under test; fValidate sets
 * them before each helper runs. fFinish then ends the level or shows failure.
 */
using UnityEngine;

public class GriddleValidationPC : IValidation
{    
    private GriddleValidation GV;
    private int gs; // grid size
    private int first;
    private int second;
    private int blockNumber;
    private int[] numbers;

    public GriddleValidationPC(GriddleValidation griddleValidation)
    {
        GV = griddleValidation;
    }
    
    /// <summary>
    /// While errors stay below LVL.gate.Mistakes, the level finishes once painted cells reach the
    /// control count. Otherwise a life is taken when lives are used and the fail window opens.
    /// </summary>
    private void fFinish()
    {
        if (Griddle.gate.errors < LVL.gate.Mistakes)
        {
            if (Griddle.gate.paintedCellsCount >= Griddle.gate.controlCellsCount)
            {
                GV.GF.fFinish();
            }
        }
        else
        {
            if (Status.useLifes)
            {
                GV.LC.fDecrementLife();
            }
            Griddle_Button_Menu.gate.fShowFailWindow(true);
        }
    }
    public void fValidate()
    {
        // In pass i 0, cell[0] picks the line and cell[1] walks along it; pass i 1 swaps the
        // roles.
        for (int i = 0, other = 1; i < 2; i++, other--)
        {
            int[] cell = new int[2];
            for (; cell[i] < Griddle.gate.girdSize[i]; cell[i]++)
            {
                // runLengths is indexed by the start cell of each painted run, not by run order.
                // For example a line painted as cells 0-1 and 4-6 gives runLengths[0]=2 and
                // runLengths[4]=3.
                int[] runLengths = new int[Griddle.gate.girdSize[other]];
                int blockIndex = 0;

                for (cell[other] = 0; cell[other] < Griddle.gate.girdSize[other]; cell[other]++)
                {
                    // A painted cell lengthens the run at blockIndex. An unpainted cell with
                    // control value notPaint moves the start past itself; any other unpainted cell
                    // leaves the run open. For example, painted, unpainted with another control
                    // value, painted gives runLengths[0] = 2.
                    if (Griddle.gate.paintedCells[cell[0], cell[1]] == Griddle.paint)
                    {
                        runLengths[blockIndex]++;   // количество последовательных закрашенных ячеек
                    }
                    else if (Griddle.gate.controlCells[cell[0], cell[1]] == Griddle.notPaint)
                    {
                        blockIndex = cell[other] + 1;
                    }
                }
                gs = other;
                first = i;
                second = cell[i];
                numbers = runLengths;
                for (cell[other] = 0; cell[other] < Griddle.gate.girdSize[other]; cell[other]++)
                {
                    blockNumber = cell[other];
                    if (fValueCorrect())
                    {
                        fCheckNumber();
                    }
                }               
            }
        }
        fFinish();
    }
    /// <summary>
    /// A number is tested only when it has an animation image, is positive, and equals the run
    /// starting at its index.
    /// </summary>
    private bool fValueCorrect()
    {
        return GV.GNA.animImage[first][second][blockNumber] != null &&
             Griddle.gate.nums[first][second][blockNumber] > 0 &&
             numbers[blockNumber] == Griddle.gate.nums[first][second][blockNumber];
    }
    /// <summary>
    /// Rules in order. A number at the edge, or whose equal numbers are all matched, is painted. A
    /// repeated value is painted only when no other place fits it. A number that no unmatched
    /// number exceeds is painted. Otherwise it is painted when any earlier or later number is
    /// matched.
    /// </summary>
    private void fCheckNumber()
    {
        if (fOnBoard() || fAllPainted())
        { fPaint(); }
        else if (fHasDuplicate())
        {
            if (!fHasPlaces())
            {
                fPaint();
            }            
        }
        else if (fIsMaximum())  // если число максимально 
        {
            fPaint();
        }
        else if (fPreviousNumPainted() || fNextNumPainted())
        {
            fPaint();
        }  
    }    
    /// <summary>
    /// False when no other spot exists to the right and a later number is matched, or the same
    /// holds to the left.
    /// </summary>
    private bool fHasPlaces()     //проверка места для последовательности                                           
    {
        if (!fHasAnotherNext())
        {
            if (fNextNumPainted())
                return false;
        }
        if (!fHasAnotherPrevious())
        {
            if (fPreviousNumPainted())
                return false;
        }
        return true;
    }
    private void fPaint()    //закраска
    {
        GV.GNA.fStartAnimation(first, second, blockNumber);
    }

    private int fGetPaint(int j)   // проверка закраски ячейки
    {
        if (first == 0) //vertical
        {
            return Griddle.gate.paintedCells[second, j];
        }
        else //horizontal
        {
            return Griddle.gate.paintedCells[j, second];
        }
    }                          
    /// <summary>
    /// Any positive earlier number equal to the run at its index returns true; unmatched ones in
    /// between do not stop the scan.
    /// </summary>
    private bool fPreviousNumPainted()  //проверка на совпадение числа до 
    {
        for (int i = blockNumber - 1; i >= 0; i--)
        {
            if (Griddle.gate.nums[first][second][i] > 0)
            {
                if (Griddle.gate.nums[first][second][i] == numbers[i])          //проверка предыдущего числа
                {
                    return true;
                }
            }
        }
        return false;
    }
    private bool fNextNumPainted()                                      //проверка на совпадение числа после                                     
    {
        for (int i = blockNumber + 1; i < Griddle.gate.girdSize[gs]; i++)
        {
            if (Griddle.gate.nums[first][second][i] > 0)
            {
                if (Griddle.gate.nums[first][second][i] == numbers[i])          //проверка следующего числа
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// For example, numbers 2 at index 0 and 2 at index 5 are duplicates of each other.
    /// </summary>
    private bool fHasDuplicate()    
    {
        if (numbers[blockNumber] == 0) return false;
        for (int i = 0; i < Griddle.gate.girdSize[gs]; i++)
        {
            if (i == blockNumber) continue;
            if (Griddle.gate.nums[first][second][i] == numbers[blockNumber])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Matched numbers are skipped. Testing a run of 3 returns false while an unmatched 4 exists;
    /// unmatched 1 and 2 leave it true.
    /// </summary>
    private bool fIsMaximum()   //проверка числа на максимальный размер
    {
        for (int i = 0; i < Griddle.gate.girdSize[gs]; i++)
        {
            if (Griddle.gate.nums[first][second][i] == numbers[i]) continue;
            if (Griddle.gate.nums[first][second][i] > numbers[blockNumber])
                return false;
        }
        return true;
    }
    /// <summary>
    /// Slides a window as long as the number, starting one cell past the gap after the current
    /// block. A window past the edge or on a cross is skipped. A painted cell in the window or just
    /// after it returns false, and the first free window returns true.
    /// </summary>
    private bool fHasAnotherNext()                          //проверка места для закраски ячеек справа
    {

        //Дополнительна проверка, которая тестирует пространство которое осталось для ничегоне знач ячеек
        for (int j = blockNumber + Griddle.gate.nums[first][second][blockNumber] + 1; j < Griddle.gate.girdSize[gs];j++)
        {
            bool blocked = false;
            for (int i = 0;i <Griddle.gate.nums[first][second][blockNumber];i++)
            {
                if (j + i >= Griddle.gate.girdSize[gs] || fGetPaint(j + i) == Griddle.cross)
                {
                    blocked = true;
                    break;
                }
                if (fGetPaint(j + i) == Griddle.paint || fGetPaint(Mathf.Clamp(j + i + 1,0,Griddle.gate.girdSize[gs]-1)) == Griddle.paint)
                {
                    return false;
                }
            }
            if (!blocked)
            {
                return true;
            }
        }
        return false;

    }    
    /// <summary>
    /// The same search to the left, with each window running from j toward index 0.
    /// </summary>
    private bool fHasAnotherPrevious()                      //проверка места для закраски ячеек слева
    {

        //Дополнительна проверка, которая тестирует пространство которое осталось для ничегоне знач ячеек
        for (int j = blockNumber - 2; j >= 0;j--)
        {
            bool blocked = false;
            for (int i = 0; i < Griddle.gate.nums[first][second][blockNumber]; i++)
            {
                if (j - i < 0 || fGetPaint(j - i) == Griddle.cross)
                {
                    blocked = true;
                    break;
                }
                if (fGetPaint(j - i) == Griddle.paint || fGetPaint(Mathf.Clamp(j - i - 1, 0, Griddle.gate.girdSize[gs])) == Griddle.paint)
                {
                    return false;
                }
            }
            if (!blocked)
            {
                return true;
            }
        }
        return false;
        
    }
    /// <summary>
    /// True unless some number with this run's value is still unmatched.
    /// </summary>
    private bool fAllPainted()      
    {
        for (int i = 0; i < Griddle.gate.girdSize[gs]; i++)
        {
            if (Griddle.gate.nums[first][second][i] == numbers[blockNumber] && Griddle.gate.nums[first][second][i] != numbers[i])
            {
                return false;
            }
        }
        return true;
    }
    

    /// <summary>
    /// Index 0 counts as an edge at once. For the first or last number, the cells before the block
    /// are grouped into slots, each holding notPaint cells plus the cell that ends them. When no
    /// slot exceeds the number it returns true; otherwise the cells after the block are checked the
    /// same way. For number 3 at index 5, four notPaint cells and then a painted one make a slot of
    /// 5, so the left side fails.
    /// </summary>
    private bool fOnBoard() //проверка на наличие костяка
    {
        if (blockNumber == 0 || blockNumber == Griddle.gate.girdSize[gs])
        {
            return true;
        }
        int[] beforHidden = new int[blockNumber];
        if (fIsFirst() || fIsLast())
        {
            int count = 0;
            for (int i = 0; i < blockNumber; i++)
            {
                beforHidden[count]++;
                if (fGetPaint(i) != Griddle.notPaint)
                {
                    count++;
                }                
            }
            bool leftFits = true;
            foreach (int num in beforHidden)
            {
                if (num > Griddle.gate.nums[first][second][blockNumber])
                {
                    leftFits = false;                  //проверка левых скрытых закрашенных клеток
                    break;
                }
            }
            if (leftFits)
            {
                return true;
            }
            beforHidden = new int[Griddle.gate.girdSize[gs] - 1 - blockNumber];    //проверка правых скрытых закрашенных клеток
            int count2 = 0;
            for (int i = Griddle.gate.girdSize[gs] - 1; i >= blockNumber + Griddle.gate.nums[first][second][blockNumber]; i--)
            {
                beforHidden[count2]++;
                if (fGetPaint(i) != Griddle.notPaint)
                {
                    count2++;
                }
            }
            foreach (int num in beforHidden)
            {
                if (num > Griddle.gate.nums[first][second][blockNumber])
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// True only when the line's first positive number sits at blockNumber.
    /// </summary>
    private bool fIsFirst() //проверка первого ли числа
    {
        for (int i = 0; i < Griddle.gate.girdSize[gs];i++)
        {
            if (Griddle.gate.nums[first][second][i] > 0)
            {
                if (i == blockNumber && Griddle.gate.nums[first][second][i] == Griddle.gate.nums[first][second][blockNumber])
                {
                    return true;
                }
                break;
            }
        }
        return false;
    }
    private bool fIsLast()  //проверка последнего ли числа
    {
        for (int i = Griddle.gate.girdSize[gs] - 1; i >= 0; i--)
        {
            if (Griddle.gate.nums[first][second][i] > 0)
            {
                if (i == blockNumber && Griddle.gate.nums[first][second][i] == Griddle.gate.nums[first][second][blockNumber])
                {
                    return true;
                }
                break;
            }
        }
        return false;
    }
}
