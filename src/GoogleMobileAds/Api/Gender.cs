namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Enum for gender.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is 0, the default for an unset Gender field.
		/// </summary>
		Unknown,
		Male,
		Female
	}
}
