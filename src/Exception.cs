namespace OBSADEX.Exception
{
	/// <summary>
	/// The library's own exceptions. Each derives from the System exception of its kind, so a
	/// caller that catches the System type catches these too.
	/// </summary>
	public class ArgumentException : System.ArgumentException
	{
		public ArgumentException(string message) : base(message) {}
	}

	public class SecurityException : System.Security.SecurityException
	{
		public SecurityException(string message) : base(message) {}
	}

	public class DeviceNotFoundException : System.SystemException
	{
		public DeviceNotFoundException(string message) : base(message) {}
	}

	public class ObjectDisposedException : System.ObjectDisposedException
	{
		public ObjectDisposedException(string message) : base(null, message) {}
	}
}
