// Stand-in for the Kakao sign-in SDK: the signed-in user and friend list come from a JSON data file the host names; invites are recorded in the log, not sent.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class KakaoLocalUser
{
	/// <summary>The signed-in user; null until KakaoService.Login succeeds.</summary>
	public static KakaoLocalUser Instance;

	public string userId = "";
	public string nickName = "";
	public string profileImageUrl = "";
	public bool messageBlocked;
}

public class KakaoFriends
{
	public static KakaoFriends Instance = new KakaoFriends();

	public class Friend
	{
		public string userid = "";
		public string nickname = "";
		public string profileImageUrl = "";
		public bool messageBlocked;
	}

	public List<Friend> friends = new List<Friend>();

	public bool hasFriends() { return friends.Count > 0; }
}

public static class KakaoService
{
	/// <summary>JSON file: { "user": {userId, nickName, profileImageUrl, messageBlocked}, "friends": [ {userid, nickname, profileImageUrl, messageBlocked} ] }.</summary>
	public static string DataFile;

	class Data
	{
		public KakaoLocalUser user;
		public List<KakaoFriends.Friend> friends;
	}

	static Data Read()
	{
		if (string.IsNullOrEmpty(DataFile) || !File.Exists(DataFile)) return null;
		JsonSerializerOptions opts = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };
		return JsonSerializer.Deserialize<Data>(File.ReadAllText(DataFile), opts);
	}

	public static bool Login()
	{
		Data d = Read();
		if (d == null || d.user == null) return false;
		KakaoLocalUser.Instance = d.user;
		Debug.Log("[Kakao] logged in as " + d.user.nickName);
		return true;
	}

	public static void Logout()
	{
		KakaoLocalUser.Instance = null;
		KakaoFriends.Instance.friends.Clear();
	}

	public static bool LoadFriends()
	{
		Data d = KakaoLocalUser.Instance != null ? Read() : null;
		if (d == null) return false;
		KakaoFriends.Instance.friends = d.friends ?? new List<KakaoFriends.Friend>();
		return true;
	}

	public static bool SendInviteMessage(string friendId, string message)
	{
		if (!KakaoFriends.Instance.friends.Exists(f => f != null && f.userid == friendId)) return false;
		Debug.Log("[Kakao] invite recorded for " + friendId + ": " + message);
		return true;
	}
}
