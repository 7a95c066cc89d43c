namespace WinGuiV4.GuiModel
{
	public partial class RecentsModel
	{
		/// <summary> Whether the recents page is shown (IsActive sets it). </summary>
		public bool IsComponentVisible { get; set; }
	}
}
