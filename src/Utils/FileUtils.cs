using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;

namespace Unity.Reflect.Utils
{
	public static class FileUtils
	{
		/// <summary>
		/// Matches one leading dot, or any run of characters that are not allowed in file names;
		/// each match becomes a single underscore.
		/// </summary>
		const string k_InvalidChars = @"^\.|[\\\/:\""*?<>|]+";

		public static string SanitizeName(string dirtyName, int maxLength = 50, int maxLengthTolerance = 6)
		{
			var sanitized = Regex.Replace(dirtyName, k_InvalidChars, "_");
			sanitized = sanitized.Trim();
			// The tolerance avoids cutting names only slightly too long. With defaults, a name of
			// up to 56 characters is kept; a name of 57 becomes its first 50 characters plus
			// "...", 53 in total.
			if (sanitized.Length > maxLength + maxLengthTolerance)
			{
				StringBuilder sb = new StringBuilder(sanitized.Length);
				sb.Append(sanitized.Substring(0, maxLength));
				sb.Append("...");
				return sb.ToString();
			}
			else
			{
				return sanitized;
			}
		}

		/// <returns>
		/// Array of the subdirectories' names, or an empty array if the directory doesn't exist.
		/// </returns>
		public static string[] GetSubDirectoryNames(string directory)
		{
			try
			{
				return Directory.GetDirectories(directory).Select(Path.GetFileName).ToArray();
			}
			catch (DirectoryNotFoundException)
			{
				// Don't stop on an invalid directory
				return Array.Empty<string>();
			}
		}

		/// <summary>
		/// Thread friendly message reader
		/// </summary>
		public static async Task<T> ReadMessageAsync<T>(string abspath)
		{
			return (T)await ReadMessageAsync(typeof(T), abspath).ConfigureAwait(false);
		}

		/// <summary>
		/// Thread friendly message reader
		/// </summary>
		public static async Task<IMessage> ReadMessageAsync(Type messageType, string abspath)
		{
			return await ReadMessageAsync(messageType, abspath, default).ConfigureAwait(false);
		}

		/// <summary>
		/// Thread friendly message reader
		/// </summary>
		public static async Task<IMessage> ReadMessageAsync(Type messageType, string abspath, CancellationToken token)
		{
			var message = (IMessage)Activator.CreateInstance(messageType);

			using (var input = File.OpenRead(abspath))
			using (var messageStream = new MemoryStream())
			{
				// The whole file is buffered in memory first, so only the copy can be cancelled;
				// parsing runs after it and cannot be.
				await input.CopyToAsync(messageStream, 81920 /*default CopyToAsync buffer size*/, token).ConfigureAwait(false);
				messageStream.Position = 0;
				message.MergeFrom(messageStream);
				return message;
			}
		}

		/// <summary>
		/// The Main thread only message reader
		/// </summary>
		public static T ReadMessage<T>(string absPath) where T : IMessage
		{
			return (T)ReadMessage(typeof(T), absPath);
		}

		/// <summary>
		/// The Main thread only message reader
		/// </summary>
		public static IMessage ReadMessage(Type messageType, string absPath)
		{
			var message = (IMessage)Activator.CreateInstance(messageType);

			using (var input = File.OpenRead(absPath))
			using(var messageStream = new MemoryStream())
			{
				input.CopyTo(messageStream);
				messageStream.Position = 0;
				message.MergeFrom(messageStream);
				return message;
			}
		}

		internal static void SaveMessage(IMessage message, string path)
		{
			using (var output = File.Create(path))
			{
				message.WriteTo(output);
			}
		}

		internal static async Task SaveMessageAsync(IMessage message, string path)
		{
			using (var output = File.Create(path))
			{
				// The message is serialized fully in memory before the asynchronous write.
				var bytes = message.ToByteArray();
				await output.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
			}
		}
	}
}
