// Stand-in for the App42 (Shephertz) backend SDK: the User service's namespace, which the game
// imports (src/CBidRoomDataCallBack.cs) but whose service it never calls; User is the one type kept
// so the namespace exists.
namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class User : App42Response
	{
	}
}
