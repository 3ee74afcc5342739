/*
 * Loads the fixed 44-byte skill records of elements.bin, in the current working directory, into
 * one shared static array, exposes single bytes of each record as properties, and writes the whole
 * array back. Read must run before Save or Elements, since both use the array it fills. A record's
 * name is not stored in its bytes; it comes from a built-in table indexed by the record's load
 * position. The colour flags edit single bits of byte 5, and Save writes every record in array
 * order over the existing file.
 */
using System;
using System.IO;

namespace cc
{
	/// <summary>
	/// One skill record read from elements.bin; Save writes the edited table back.
	/// </summary>
	public class ElementData
	{

		#region static

		/// <summary>
		/// Stays null until the first Read, so calling Save or Elements before that throws
		/// NullReferenceException.
		/// </summary>
		private static ElementData[] elements;

		/// <summary>
		/// Read-only skill level taken from byte 6 of the record.
		/// </summary>
		public byte Level { get { return data[0x06]; } }

		/// <summary>
		/// FileMode.Open throws if elements.bin is absent, and the existing array is then left
		/// unchanged.
		/// </summary>
		public static void Read()
		{
			using (FileStream fs = new FileStream("elements.bin", FileMode.Open, FileAccess.Read))
			{
				// Integer division ignores a trailing partial record; for example an 88-byte file
				// gives 2 records, and a 100-byte file also gives 2, with 12 bytes skipped.
				int count = (int)fs.Length / BLOCK_SIZE;
				// On a repeated call the existing array and objects are reused and refilled, so
				// references handed out earlier stay valid. A longer file than on the first load
				// grows the array.
				if (elements == null || elements.Length < count) Array.Resize(ref elements, count);
				// Only the first count slots are refilled, and the array never shrinks, so slots
				// beyond count keep their earlier contents and are still written by Save.
				for (int i = 0; i < count; i++)
				{
					// New objects are created only for empty slots, which happens on the first
					// load or after the array has grown.
					if (elements[i] == null) elements[i] = new ElementData();
					// The return value is not checked; because count comes from the file length,
					// each call asks only for bytes the file holds.
					fs.Read(elements[i].data, 0, BLOCK_SIZE);
					// Set from the load position; Name and Index both depend on it.
					elements[i].index = i;
				}
			}
		}

		/// <summary>
		/// Writes every record back to elements.bin in index order.
		/// </summary>
		public static void Save()
		{
			// The file is created if missing; existing bytes past the written length are not
			// truncated.
			using (FileStream fs = new FileStream("elements.bin", FileMode.OpenOrCreate))
			{
				// Writes elements.Length * 44 bytes from offset 0, so record i lands at offset i *
				// 44 again.
				foreach (var element in elements)
					fs.Write(element.data, 0, BLOCK_SIZE);
			}
		}
		#endregion

		#region attributes

		/// <summary>
		/// Byte 5 uses the same colour bit layout as the enemy Innate byte. Bits 0 and 1 are not
		/// exposed.
		/// </summary>
		public byte Color
		{
			// Returns the raw byte, with all eight bits, including the two without a named flag.
			get { return data[0x05]; }
			set { data[0x05] = value; }
		}
		/// <summary>
		/// Bit 2 (value 4). The setter clears that bit with 0xFB and sets it again only when true;
		/// for example Color 0x25 with IsGreen = false becomes 0x21.
		/// </summary>
		public bool IsGreen
		{
			get { return (Color & 4) != 0; }
			// The cast is needed because the bitwise operators work on int.
			set { Color = (byte)((Color & 0xfb) | (value ? 4 : 0)); }
		}
		public bool IsWhite
		{
			get { return (Color & 8) != 0; }
			set { Color = (byte)((Color & 0xf7) | (value ? 8 : 0)); }
		}
		public bool IsBlack
		{
			get { return (Color & 0x10) != 0; }
			set { Color = (byte)((Color & 0xef) | (value ? 0x10 : 0)); }
		}
		public bool IsRed
		{
			get { return (Color & 0x20) != 0; }
			set { Color = (byte)((Color & 0xdf) | (value ? 0x20 : 0)); }
		}
		public bool IsYellow
		{
			get { return (Color & 0x40) != 0; }
			set { Color = (byte)((Color & 0xbf) | (value ? 0x40 : 0)); }
		}
		/// <summary>
		/// Bit 7 (value 0x80), cleared with mask 0x7F; the other colour flags follow the same
		/// pattern for bits 3 to 6.
		/// </summary>
		public bool IsBlue
		{
			get { return (Color & 0x80) != 0; }
			set { Color = (byte)((Color & 0x7f) | (value ? 0x80 : 0)); }
		}

		/// <summary>
		/// Single unsigned byte at offset 8, so values are limited to 0-255; bytes 7 and 9 are not
		/// exposed.
		/// </summary>
		public byte AttackPower
		{
			get { return data[0x08]; }
			set { data[0x08] = value; }
		}
		public byte HealPower
		{
			get { return data[0x0a]; }
			set { data[0x0a] = value; }
		}
		#endregion

		/// <summary>
		/// Indexed by record position, not by any id in the record bytes. Names repeat and some are
		/// blank or a single space, so a name does not identify a record, and a file with more
		/// records than this table has entries makes Name throw for the extra records.
		/// </summary>
		private static string[] elementnames = { "dummy",
	"AquaBeam",
	"AquaBall",
	"Deluge",
	"IceLance",
	"IceBlast",
	"Iceberg",
	"Fireball",
	"FirePillar",
	"Inferno",
	"MagmaBomb",
	"MagmaBurst",
	"Volcano",
	"Bushwhacker",
	"Bushbasher",
	"Carnivore",
	"AeroSaucer",
	"AeroBlaster",
	"Tornado",
	"Uplift",
	"Upheaval",
	"Earthquake",
	"ElectroJolt",
	"ElectroBolt",
	"ThundaStorm",
	"PhotonRay",
	"PhotonBeam",
	"HolyLight",
	"Meteorite",
	"MeteorShower",
	"UltraNova",
	"GravityBlow",
	"Gravitonne",
	"FreeFall",
	"HellSoul",
	"HellBound",
	"BlackHole",
	"(S)FrogPrince",
	"(S)BlueWhale",
	"(S)RedWolf",
	"(S)Salamander",
	"(S)Sonja",
	"(S)Genie",
	"(S)Golem",
	"(S)ThundaSnake",
	"(S)Unicorn",
	"(S)Saints",
	"(S)MotherShip",
	"(S)GrimReaper",
	"TurnBlue",
	"AntiRed",
	"Nimble",
	"Numble",
	"BlueField",
	"Vigora",
	"TurnRed",
	"AntiBlue",
	"Strengthen",
	"Weaken",
	"RedField",
	"Ninety-Nine",
	"TurnGreen",
	"AntiYellow",
	"EagleEye",
	"BatEye",
	"GreenField",
	"InfoScope",
	"TurnYellow",
	"AntiGreen",
	"HiRes",
	"LoRes",
	"YellowField",
	"PhysNegate",
	"TurnWhite",
	"AntiBlack",
	"StrongMinded",
	"WeakMinded",
	"Magnify",
	"MagNegate",
	"TurnBlack",
	"AntiWhite",
	"Genius",
	"Imbecile",
	"Diminish",
	"SealAll",
	"Cure",
	"CurePlus",
	"CureAll",
	"Heal",
	"HealAll",
	"HealPlus",
	"Purify",
	"RecoverAll",
	"HolyHealing",
	"Revive",
	"FullRevival",
	"Revenge",
	"(C)Medicine",
	"(C)Ointment",
	"(C)Recharge",
	"(C)Antidote",
	"(C)Brace",
	"(C)WhiteOut",
	"(C)Panacea",
	"(C)BlackOut",
	"(C)Tablet",
	"(C)Capsule",
	"(C)Nostrum",
	"(T)Inferno",
	"(T)Volcano",
	"(T)RedWolf",
	"(T)Deluge",
	"(T)Iceberg",
	"(T)FrogPrince",
	"(T)Earthquake",
	"(T)ThundaStorm",
	"(T)Golem",
	"(T)Carnivore",
	"(T)Tornado",
	"(T)Sonja",
	"(T)FreeFall",
	"(T)BlackHole",
	"(T)MotherShip",
	"(T)HolyLight",
	"(T)UltraNova",
	"(T)Unicorn",
	"ChronoCross",
	"EL-127",
	"EL-128",
	"EL-129",
	"EL-130",
	"EL-131",
	"EL-132",
	"EL-133",
	"EL-134",
	"EL-135",
	"(@)Z-Slash",
	"(@)DeltaForce",
	"(@)DraggyRider",
	"(@)VitalForce",
	"(@)TossedSalad",
	"(@)Flamenco",
	"(@)DoubleTake",
	"(@)PitchBlack",
	"(@)SwordStorm",
	"(@)DragonSpike",
	"(@)WindSlash",
	"(@)DashSlash",
	"(@)TheStare",
	"(@)MaxDefense",
	"(@)GlideHook",
	"(@)FeralCats",
	"(@)ForeverZero",
	"(@)Dash&Slash",
	"(@)SonicSword",
	"(@)Dive&Drive",
	"(@)GlideHook",
	"(@)FeralCats",
	"(@)ForeverZero",
	"(@)X-Strike",
	"(@)Dash&Slash",
	"(@)Luminaire",
	"(@)FlyingArrow",
	"(@)Pilfer",
	"(@)RedPin",
	"(@)HotShot",
	"(@)WandaIn",
	"(@)WandaSwords",
	"(@)LightninRod",
	"(@)SpiralRay",
	"(@)SunShower",
	"(@)TopShot",
	"(@)GrandFinale",
	"(@)ChillOut",
	"(@)LimeLight",
	"(@)G-Force",
	"(@)AirForce",
	"(@)FlagBearer",
	"(@)SnakeEyes",
	"(@)SnakeSkin",
	"(@)SnakeFangs",
	"(@)DragonRider",
	"(@)AxialAxe",
	"(@)Axiomatic",
	"(@)DragonRider",
	"(@)Gyronimo",
	"(@)Toss&Spike",
	"(@)Cat'sCradle",
	"(@)StringPhone",
	"(@)WebSurfer",
	"(@)HeadButt",
	"(@)Hook&Sinker",
	"(@)BigCatch",
	"(@)Pin-UpGirl",
	"(@)Mix&Match",
	"(@)TestAmeba",
	"(@)K9-Ball",
	"(@)DoggyDunnit",
	"(@)Unleashed",
	"-Star",
	"-Heart",
	"-Flower",
	"(@)HammerBlow",
	"(@)HammerThrow",
	"(@)BallsOfIron",
	"(@)SpiceOfLife",
	"(@)MysteryMenu",
	"(@)DinnerGuest",
	"(@)LongShot",
	"(@)QuickDraw",
	"(@)VitalEnergy",
	"(@)Pillage",
	"(@)CannonBalls",
	"(@)Invincible",
	"(@)BottomsUp",
	"(@)Folding",
	"(@)DirtyDishes",
	"(@)Dash&Gash",
	"(@)SonicSword",
	"(@)Dive&Drive",
	"(@)MaidenHand",
	"(@)MaidenHeart",
	"(@)MaidenFaith",
	"(@)HeadBopper",
	"(@)SexyWink",
	"(@)DanceOnAir",
	"(@)MoonBeams",
	"(@)MoonShine",
	"(@)Lunairetic",
	"(@)BeatIt",
	"(@)24Carrots",
	"(@)What'sUpDoc",
	"(@)CoughDrop",
	"(@)CoughMix",
	"(@)BigBreath",
	"(@)StarLight",
	"(@)StarBurst",
	"(@)StarStruck",
	"(@)Doppelgang",
	"(@)VoodooDance",
	"(@)CartWheel",
	"(@)HoodooGuroo",
	"(@)VegeChopper",
	"(@)VegeMight",
	"(@)VegOut",
	"(@)PopPopPop",
	"(@)SlurpSlurp",
	"(@)BamBamBam",
	"(@)Clothesline",
	"(@)Flip-flop",
	"(@)GraveDigger",
	"(@)JugglerVein",
	"(@)BalloonLoan",
	"(@)OnARoll",
	"(@)LumberJack",
	"(@)SporeCloud",
	"(@)Myconoids",
	"(@)WaterBreath",
	"(@)MerMelody",
	"(@)SirenSong",
	"(@)Snatch",
	"(@)Doodle",
	"(@)Tantrum",
	"(@)RockThrow",
	"(@)TailSpin",
	"(@)TripleKick",
	"(@)JumpThrow",
	"(@)WetPaint",
	"(@)PiggyBoink",
	"(@)BigDeal",
	"(@)HPShuffle",
	"(@)SwordTrick",
	"(@)DireaShadow",
	"(@)HydraShadow",
	"(@)GaraiShadow",
	"(@)HighFive",
	"(@)Gnarly",
	"(@)HangTen",
	"(@)RocketFist ",
	"(@)HairCutter",
	"(@)StrongArm",
	"(@)Medalsome",
	"(@)FoiledAgain",
	"(@)SlapOfCyrus",
	"(@)Multipunch",
	"(@)PunchDrunk",
	"(@)SisterHoods",
	"(@)Pounce",
	"(@)Soothe",
	"(@)Pounce",
	"(@)Soothe",
	"(@)Pounce",
	"(@)Soothe",
	"(@)Pounce",
	"(@)Soothe",
	"(@)Hell'sFury",
	"(@)Pounce",
	"(@)Soothe",
	"(@)CanonCannon",
	"(@)Pounce",
	"(@)Soothe",
	"(@)HeavenCalls",
	" ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", " ", 
	"(@)Lunge",
	" ", " ", " ", 
	"(@)PutridOdor",
	"(@)NeedleWork",
	" ",
	" ", 
	" ", 
	"(@)VaryInnate",
	" ", " ", 
	"(@)OwlEyes",
	" ", " ", 
	"(@)GunnerGetya",
	" ", 
	"(@)GoBallistic",
	"(@)Dash&Slash",
	"(@)Plasmabeam",
	"(@)Plasmabeam",
	"(@)SuicideBomb",
	" ", 
	"(@)Deluge",
	"(@)DarkBeam",
	"(@)SquirtGun",
	"(@)Brimstone",
	"(@)SuckBlood",
	"(@)Hypnosis",
	"(@)StepDown",
	"(@)PaperMoon",
	"(@)Slots",
	" ",
	"(S)Golem",
	"(@)BeatenEarth",
	"(@)Surf'sUp",
	"(@)MakeWaves",
	"(@)Breath",
	"(@)Summersolt",
	"(@)Pepporbox",
	"(@)CrossCut",
	"(@)Bite",
	"(@)Sic'em",
	"(@)Peck",
	"(@)TheOld1-2-3",
	"(@)Devour",
	"(@)TwinTurbo",
	"(@)IceSword",
	"(@)FlameSword",
	"(@)StormBlow",
	"(@)AcaciaBlade",
	"(@)FlameKnock",
	" ", " ", " ", 
	"(@)Shadow",
	"(@)Hi-HoWarCry",
	"(@)HighBeam",
	"(@)MegatonFist",
	"(@)Hi-HoChorus",
	"(@)ToxicBurst",
	"(@)Wallop",
	" ", 
	"(@)Hexahitter",
	"(@)Whop",
	"(@)SwordDance",
	" ", 
	"(@)Death'sOdor",
	"(@)Repair",
	"(@)GnawBones",
	"(@)TripleFist",
	"(@)LavaBreath",
	"(@)LavaRush",
	"(@)FieryBreath",
	"(@)BatBeam",
	"(@)Gnash",
	"(@)Kissy-Wissy",
	"(@)ModeChange",
	"(@)TakeIn",
	"(@)ChokeSlam",
	"(@)BackDrop",
	"(@)BodyPress",
	"(@)Acac.Breath",
	"(@)Lunge",
	" ", 
	"(@)DevilThunda",
	"(@)GlideHook",
	" ",
	"(@)BayonetGun",
	"(@)BayonetPlus",
	"(@)DarkBreath",
	"(@)Downpour",
	" ", " ", 
	"(@)TripleCut",
	"(@)WillBreaker",
	" ", 
	"(@)Rampage",
	"(@)ExhaustGas",
	"(@)AttackAll",
	"(@)DeathSaucer",
	"(@)IceTongs",
	"(@)BugKamikaze",
	"(@)JitterBug",
	"(@)ColdBreath",
	"(@)HotEdge",
	"(@)SpinOff",
	"(@)BombsAway",
	"(@)NaturalGas",
	"(@)Catastrophe",
	"(@)Just4Kicks",
	"(@)FlyLow",
	"(@)JumpStart",
	"(@)Devour",
	"(@)TsunamiBeam",
	"(@)IceBreath",
	"(@)GravityBomb",
	"(@)Charge!",
	"(@)FireBreath",
	" ", 
	"(@)Stinger",
	"(@)BugSwatter",
	"(@)JurasicBeat",
	"(@)CrunchOut",
	"(@)Flap",
	" ", 
	"(@)BadBreath",
	"(@)Raydiation",
	"(@)HolyBreath",
	"(@)DarkEnergy",
	"(@)HeatRay",
	"(@)Vortex",
	"(@)Slime",
	"(@)Multistab",
	"(@)Dash&Gash",
	"(@)SonicSword",
	"(@)ConductaRod",
	"(@)GiddyBreath",
	"(@)BodySlam",
	"(@)SplitNuclei",
	"(@)SlashAll",
	"(@)PowerDive",
	"(@)HeartColor",
	"(@)PeaShooter",
	"(@)BrightEyes",
	" ", " ", " ", " ", " ", " ", 
	"(@)HolyDragSwd",
	"(@)BoneNeedles",
	"(@)OmegaGreen",
	"(@)OmegaWhite",
	"(@)OmegaBlack",
	"(@)OmegaRed",
	"(@)OmegaYellow",
	"(@)OmegaBlue",
	"(@)Rage",
	"(@)SadnessWave",
	"(@)SpiritsUp",
	"(@)WaveOfFear",
	"(@)NullState",
	"(@)CrashPulse",
	"(@)ToxicBreath",
	"(@)WhiteBreath",
	"(@)DarkBreath",
	"(@)FireBreath",
	"(@)GiddyBreath",
	"(@)AcidicGas",
	"(@)ElementShot",
	"(@)ElementShot",
	"(@)ElementShot",
	"(@)ElementShot",
	"(@)ElementShot",
	"(@)ElementShot",
	"(@)PoisonGas",
	"(@)DarkMist",
	"(@)BlackRain",
	"(@)Goo",
	"(@)GooeyGoo",
	"(@)Bazooka",
	"(@)NeedleWork",
	"(T)????",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	"",
	""
};
		#region members

		/// <summary>
		/// Always exactly BLOCK_SIZE bytes, which keeps every fixed offset used by the properties
		/// in range; Save writes the whole buffer for each record.
		/// </summary>
		private byte[] data = new byte[BLOCK_SIZE];
		/// <summary>
		/// Assigned only by Read; an object not filled by Read keeps 0 and therefore reports the
		/// first table name.
		/// </summary>
		private int index;
		/// <summary>
		/// Size of one skill record in bytes; record i starts at i * 44 in elements.bin.
		/// </summary>
		public const int BLOCK_SIZE = 44;

		#endregion
		#region Derived

		/// <summary>
		/// The name comes from load position. Empty or blank entries in the table give empty or
		/// blank names.
		/// </summary>
		public string Name
		{
			// Throws IndexOutOfRangeException when index is at or past the end of elementnames.
			get { return elementnames[index]; }
		}
		/// <summary>
		/// Equals the record's slot in the shared array, so Elements[x.Index] is x.
		/// </summary>
		public int Index { get { return index; } }

		#endregion

		/// <summary>
		/// Shallow copy, shared by the grid methods of EnemyData. Entry 0 stands for an empty grid
		/// slot there.
		/// </summary>
		public static ElementData[] Elements { get { return (ElementData[])elements.Clone(); } }
	}

}
