/*
 * On each enable, fills the settings labels with fixed id and version text. On Android or iPhone
 * it replaces the id with the Kakao user id.
 */
using UnityEngine;

public class GUI_GameConfig_SetUp : MonoBehaviour {

	public UILabel label_kakaoId;
	public UILabel label_Ver;
	public UILabel label_RecentVer;

	#region REGION_Unity
	
	void Start () {
		
	}
	void OnEnable () {
		
		label_kakaoId.text		= 	"0123456789123";
		label_Ver.text			=	"1.0";
		label_RecentVer.text	=	"1.2";

		
		//모바일에서 카카오 사용하는 경우
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			label_kakaoId.text	= KakaoLocalUser.Instance.userId;
		}
	}
	#endregion
	
	
}
