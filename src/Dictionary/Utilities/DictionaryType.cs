namespace elmeTia.Dictionary.Dictionary.Utilities
{
	public enum DictionaryType
	{
		/// <summary>
		/// Any and None are not real dictionaries: Any matches every kind and None means no kind is
		/// set.
		/// </summary>
		Any								= -1,			//Jakákoliv definice slovníku.
		None							= 0,

		Language						= 1,			//Jazyk.
		Color							= 2,			//Barva.
		Brand							= 3,			//Značka.

		Size							= 4,			//Rozměr.
		SizeGroup						= 5,			//Skupina rozměrů.
		
		Fabric							= 6,			//Surovina.
		Element							= 7,			//Správkový materiál.
		
		WashingDesc						= 8,			//Značky pro ošetřování.
		WashingGroup					= 9,			//Skupina značek pro ošetřování.
		FileType						= 10,			//Typy souborů přikládaných k výrobnímu dílu.
		
		BrandColor 						= 11,			//Spojení značky a barvy.
		
		DimensionGroup					= 12,			//Skupina dimenzí.
		Dimension						= 13,			//Dimenze.

		/// <summary>
		/// Numbers are grouped in hundreds per area, so a new kind should take the next free number
		/// in its own group.
		/// </summary>
		Equipment						= 101,			//Vybavení pracovního místa.

		LoadingUnitType					= 201,			//Typ nakládací jednotky.
		LoadingUnitMaterial				= 202,			//Materiál nakládací jednotky.
		
		ZematOperation					= 301,			//Operace v programu Zemat.

		ObradexCuttingOrderPriority		= 401,
	}
}
