/// <summary>
/// Build switches. FOR_KAKAO picks the flavour (0 plain, 1 Kakao) and is set by the start before
/// the first scene loads; CHEAT_PURCHASE_FREE stays 0, so candy is only bought through billing.
/// </summary>
public static class GameConstant
{
	public static int FOR_KAKAO = 0;
	public const int CHEAT_PURCHASE_FREE = 0;
}
