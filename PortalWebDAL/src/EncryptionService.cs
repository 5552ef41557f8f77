using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Configuration;

namespace PortalWeb.Services
{
	/// <summary>
	/// Encrypts values that travel in addresses, such as attachment ids: AES with a random IV put
	/// before the cipher text, written as URL-safe Base64. The key comes from AppSettings:ENCRYPTION_KEY.
	/// </summary>
	public static class EncryptionService
	{
		private static readonly Lazy<byte[]> _key = new(() => SHA256.HashData(Encoding.UTF8.GetBytes(new ConfigurationBuilder()
			.SetBasePath(AppContext.BaseDirectory)
			.AddJsonFile("appsettings.json", optional: true)
			.AddEnvironmentVariables()
			.Build()["AppSettings:ENCRYPTION_KEY"])));

		public static string Encrypt(string val)
		{
			using var aes = Aes.Create();
			aes.Key = _key.Value;
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(val), aes.IV);
			return WebEncoders.Base64UrlEncode(aes.IV.Concat(cipher).ToArray());
		}

		/// <summary>
		/// Throws for a value that was not made by Encrypt with the same key.
		/// </summary>
		public static string Decrypt(string val)
		{
			byte[] data = WebEncoders.Base64UrlDecode(val);
			using var aes = Aes.Create();
			aes.Key = _key.Value;
			return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
		}
	}
}
