namespace TorneVik.Client.Services
{
	/// <summary>
	/// Names shared with the server.
	/// </summary>
	public static class CommonConstants
	{
		public static class Api
		{
			/// <summary>
			/// Header telling the server that the request's body is scrambled (ObfuscatedStream)
			/// and that the reply must be scrambled the same way.
			/// </summary>
			public const string EncryptedHeaderKey = "X-TorneVik-Encrypted";
		}
	}
}
