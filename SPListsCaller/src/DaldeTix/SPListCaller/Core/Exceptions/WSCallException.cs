using System;
using System.Web.Services.Protocols;

namespace DaldeTix.SPListCaller.Core.Exceptions
{
	public class WSCallException : ApplicationException
	{
		#region Implementation IException
		/// <summary>
		/// Adds the service detail to the given message; with an empty message only the detail is
		/// shown.
		/// </summary>
		public override string Message
		{
			get
			{
				if (string.IsNullOrEmpty(base.Message))
					return this.ErrorMessage;
				else
					return base.Message + Environment.NewLine + this.ErrorMessage;
			}
		} 
		#endregion
		#region Membres
		public string ErrorMessage { get; set; } 
		#endregion

		#region Ctor
		public WSCallException(string message, Exception InnerException)
			: base(message, InnerException)
		{
			if (InnerException is SoapException)
			{
				// For a SOAP fault the server's detail text is kept, since the fault message
				// itself says less; a fault without detail keeps its message.
				this.ErrorMessage = (InnerException as SoapException).Detail?.InnerText ?? InnerException.Message;
			}
			else
			{
				this.ErrorMessage = InnerException.Message;
			}
		} 
		#endregion
	}
}
