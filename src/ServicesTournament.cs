using SimpleJSON;

public class ServicesTournament {
	private static ServicesTournament instance;

	public static ServicesTournament GetInstance() { return instance ?? (instance = new ServicesTournament()); }
	public void Register() { }
	public void RegisterWithPaymentCB(JSONNode response) { }
}
