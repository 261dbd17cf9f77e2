using UnityEngine;

public static class FranchiseUtil {
	public class TeamConfiguration {
		public string courtColor;
		public string paintAreaColor;
		public string overPaintAreaColor;
		public string paintLinesColor;
	}

	public static Color GetColor(string hex) { return default(Color); }
	public static Color GetColorPrincipalTeam(int teamId, bool home) { return default(Color); }
	public static Color GetColorSecundarioTeam(int teamId, bool home) { return default(Color); }
	public static Color getColorContrastePrincipalTeam(int teamId) { return default(Color); }
	public static Color getColorContrasteSecundarioTeam(int teamId) { return default(Color); }
	public static Color GetColorVisitanteEnfrentamiento(int homeTeamId, int awayTeamId) { return default(Color); }
	public static TeamConfiguration GetTeamConfiguration(int teamId) { return null; }
	public static TeamConfiguration GetPlayoffCourtColors() { return null; }
	public static TeamConfiguration GetFinalPlayoffCourtColors() { return null; }
	public static int GetRandomTeamID() { return 0; }
	public static string getTeamAcronymById(int teamId) { return ""; }
}
