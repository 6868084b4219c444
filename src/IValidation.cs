/// <summary>
/// Board check after a paint: GriddleValidationPC or GriddleValidationMobile, picked by GriddleValidation.
/// </summary>
public interface IValidation {
    void fValidate();
}
