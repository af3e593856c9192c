/*
 * Reports whether the operating system is 64-bit, whatever the bitness of the current process. A
 * process with 8-byte pointers is itself 64-bit, so it answers at once; a 32-bit process asks
 * kernel32 whether it runs under WOW64.
 */
namespace IxmeRen.Helper
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// EnvironmentHelper.
	/// </summary>
	public static class EnvironmentHelper
	{
		[DllImport("kernel32.dll")]
		private static extern System.IntPtr GetCurrentProcess();

		[DllImport("kernel32.dll")]
		private static extern System.IntPtr GetModuleHandle(string moduleName);

		[DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		private static extern System.IntPtr GetProcAddress(
			System.IntPtr hModule,
			string procName);

		[DllImport("kernel32.dll")]
		private static extern bool IsWow64Process(
			[In] System.IntPtr hProcess,
			[Out] out bool wow64Process);

		/// <summary>
		/// Checks if X64 Opearting System.
		/// </summary>
		/// <returns>Bool for Os.</returns>
		public static bool Is64BitOperatingSystem()
		{
			if (System.IntPtr.Size == 8)
			{
				return true;
			}

			var handle = EnvironmentHelper.GetModuleHandle("kernel32");

			// The && chain short-circuits, so IsWow64Process is called only once GetProcAddress
			// has found it; a missing export or a failed call yields false.
			if (handle != System.IntPtr.Zero &&
				EnvironmentHelper.GetProcAddress(handle, "IsWow64Process") !=
				System.IntPtr.Zero && EnvironmentHelper.IsWow64Process(
					EnvironmentHelper.GetCurrentProcess(), out var isWow64) && isWow64)
			{
				return true;
			}

			return false;
		}
	}
}
