/// <summary>
/// Records the Fody and Costura versions as string constants.
/// </summary>
internal class NeptuneLauncher_ProcessedByFody {
	internal const string FodyVersion = "6.8.0.0";
	internal const string Costura = "5.7.0";

}
