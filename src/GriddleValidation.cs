/*
 * A scene singleton that chooses the mobile or PC validation strategy according to Status.isMobile
 * and passes fValidate on to it. It also exposes GNA, GF and LC, which the strategies use.
 */
using UnityEngine;

public class GriddleValidation : MonoBehaviour
{
    private static GriddleValidation _gate;

    public GriddleNumberAnimation GNA;
    public GriddleFinish GF;
    public LifeController LC;
    private IValidation validation;

    public static GriddleValidation gate
    {
        get
        {
            return _gate;
        }
    }
    private void Awake()
    {
        // gate stays null until this Awake has run.
        _gate = this;

        if (Status.isMobile)
        {
            validation = new GriddleValidationMobile(this);
        }
        else
        {
            validation = new GriddleValidationPC(this);
        }
    }

    public void fValidate()
    {
        validation.fValidate();
    }
}
