using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule.Entities.Custom
{
	/// <summary>
	/// Class that helps on handling the Titles enum (Mme, Mr)
	/// </summary>
	public static class TitlesHelper
	{
		/// <summary>
		/// Gets the Title.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <returns></returns>
		public static string GetTitleString(Titles title)
		{
			// Any value without a case, including an out-of-range cast, is written as "Ing", the
			// same code used for Titles.Ing.
			switch (title)
			{
				case Titles.Ing:
					return "Ing";
				case Titles.Mr:
					return "Mr";
				case Titles.Miss:
					return "Miss";
				case Titles.Mrs:
					return "Mrs";
				case Titles.Ms:
					return "Ms";

				default:
					return "Ing";
			}
		}

		/// <summary>
		/// Gets the Title.
		/// </summary>
		/// <param name="titleString"></param>
		/// <returns></returns>
		public static Titles GetTitleFromString(string titleString)
		{
			// Matching is exact and case-sensitive. Null, empty or unknown text falls back to
			// Titles.Ing, so "mr" parses as Ing rather than Mr.
			switch (titleString)
			{
				case "Ing":
					return Titles.Ing;
				case "Mr":
					return Titles.Mr;
				case "Miss":
					return Titles.Miss;
				case "Mrs":
					return Titles.Mrs;
				case "Ms":
					return Titles.Ms;

				default:
					return Titles.Ing;
			}
		}
	}

	/// <summary>
	/// Class that helps on handling the gender enum (Male or Female)
	/// </summary>
	public static class PSGenderHelper
	{
		/// <summary>
		/// Gets the gender.
		/// </summary>
		/// <param name="gender">The gender.</param>
		/// <returns></returns>
		public static string GetGenderString(PSGender gender)
		{
			// Any value other than Male or Female gives an empty string. Reading it back through
			// GetGenderFromString gives Male.
			switch (gender)
			{
				case PSGender.Male:
					return "M";
				case PSGender.Female:
					return "F";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets the gender.
		/// </summary>
		/// <param name="genderString"></param>
		/// <returns></returns>
		public static PSGender GetGenderFromString(string genderString)
		{
			// Only the uppercase codes "M" and "F" are recognised. Null, empty, lowercase or other
			// text becomes Male.
			switch (genderString)
			{
				case "M":
					return PSGender.Male;
				case "F":
					return PSGender.Female;
				default:
					return PSGender.Male;
			}
		}

	}

	/// <summary>
	/// Class that helps on handling the VarType (Register or Event)
	/// </summary>
	public static class PSVariableTypeHelper
	{
		/// <summary>
		/// Gets the string from VarType.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public static string GetStringFromVarType(PSVarType type)
		{
			// Codes are one or two letters, and Event is written as "V", not "E". Unlisted values
			// give an empty string.
			switch (type)
			{
				case PSVarType.MassMemmory:
					return "M";
				case PSVarType.Register:
					return "R";
				case PSVarType.Event:
					return "V";

				case PSVarType.ResidentialRegister:
					return "RR";
				case PSVarType.ResidentialEvent:
					return "RV";

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets the var type from string.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static PSVarType GetVarTypeFromString(string value)
		{
			// The two-letter cases must stay separate from the one-letter ones because the switch
			// compares the whole string. "RR" never matches "R".
			switch (value)
			{
				case "M":
					return PSVarType.MassMemmory;
				case "R":
					return PSVarType.Register;
				case "V":
					return PSVarType.Event;

				// These two-letter codes are read as the plain Register and Event values.
				case "RR":
					return PSVarType.Register;
				case "RV":
					return PSVarType.Event;

				// Null, empty or unrecognised codes, including the empty string written for
				// unlisted types, come back as MassMemmory.
				default:
					return PSVarType.MassMemmory;
			}
		}

	}
}
