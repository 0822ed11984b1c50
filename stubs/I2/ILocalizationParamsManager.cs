// Stand-in for I2 Localization's ILocalizationParamsManager: a source of values for the
// {[NAME]} parameters in translations (LocalizationManager.ApplyLocalizationParams).
namespace I2.Loc
{
	public interface ILocalizationParamsManager
	{
		/// <summary>The value of the parameter, or null when this source has none.</summary>
		string GetParameterValue(string Param);
	}
}
