using SimpleJSON;
using UnityEngine;

// The team table, Resources/Data/Teams: per team its acronym, colours (principal, secondary, contrast of each)
// and court (court, paint area, over paint area, paint lines; null hides that piece); the playoff and final courts.
public static class FranchiseUtil {
	public class TeamConfiguration {
		public string courtColor;
		public string paintAreaColor;
		public string overPaintAreaColor;
		public string paintLinesColor;
	}

	static JSONNode table;

	static JSONNode Teams() {
		if (table == null) {
			table = JSON.Parse(Resources.Load<TextAsset>("Data/Teams").text);
		}
		return table;
	}

	// A team not in the table: the current franchise's when orFranchise, else null.
	static JSONNode Team(int teamId, bool orFranchise) {
		foreach (JSONNode team in Teams()["teams"].Childs) {
			if (team["id"].AsInt == teamId) {
				return team;
			}
		}
		return orFranchise ? Team((int)Services.instance.currentFranchise, false) : null;
	}

	static Color TeamColor(int teamId, int i, bool orFranchise) {
		JSONNode team = Team(teamId, orFranchise);
		return team == null ? Color.white : GetColor(team["colors"][i]);
	}

	static TeamConfiguration Court(JSONNode c) {
		TeamConfiguration court = new TeamConfiguration();
		court.courtColor = c[0] == null ? null : c[0].Value;
		court.paintAreaColor = c[1] == null ? null : c[1].Value;
		court.overPaintAreaColor = c[2] == null ? null : c[2].Value;
		court.paintLinesColor = c[3] == null ? null : c[3].Value;
		return court;
	}

	public static Color GetColor(string hex) {
		Color color;
		return ColorUtility.TryParseHtmlString(hex, out color) ? color : Color.white;
	}

	public static Color GetColorPrincipalTeam(int teamId, bool orFranchise) {
		return TeamColor(teamId, 0, orFranchise);
	}

	public static Color GetColorSecundarioTeam(int teamId, bool orFranchise) {
		return TeamColor(teamId, 1, orFranchise);
	}

	public static Color getColorContrastePrincipalTeam(int teamId) {
		return TeamColor(teamId, 2, true);
	}

	public static Color getColorContrasteSecundarioTeam(int teamId) {
		return TeamColor(teamId, 3, true);
	}

	// The away side wears its secondary colour when its principal one is the home side's.
	public static Color GetColorVisitanteEnfrentamiento(int homeTeamId, int awayTeamId) {
		Color away = GetColorPrincipalTeam(awayTeamId, true);
		return away == GetColorPrincipalTeam(homeTeamId, true) ? GetColorSecundarioTeam(awayTeamId, true) : away;
	}

	public static TeamConfiguration GetTeamConfiguration(int teamId) {
		return Court(Team(teamId, true)["court"]);
	}

	public static TeamConfiguration GetPlayoffCourtColors() {
		return Court(Teams()["playoff"]);
	}

	public static TeamConfiguration GetFinalPlayoffCourtColors() {
		return Court(Teams()["final"]);
	}

	public static int GetRandomTeamID() {
		return Teams()["teams"][Random.Range(0, Teams()["teams"].Count)]["id"].AsInt;
	}

	public static string getTeamAcronymById(int teamId) {
		JSONNode team = Team(teamId, false);
		return team == null ? "" : team["acronym"].Value;
	}
}
