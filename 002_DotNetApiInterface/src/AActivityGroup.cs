using System;

namespace DotNetApiInterface
{
	/// The group's first event (the newest, which the wall shows on top) and what the GUI reads of it.
	public abstract partial class AActivityGroup
	{
		public AActivityEvent GetFirstEvent()
		{
			return NewestEvent;
		}

		public DateTime EndDate
		{
			get { return NewestDate; }
		}

		public string ModifierUserEmail
		{
			get { return GetFirstEvent().ModifierUserEmail; }
		}
	}
}
