/*
 * Loads a binary file of fixed 44-byte records into a shared static array, exposes two bytes of
 * each record plus a display name looked up in a built-in table, and writes the records back to
 * the same file. Read must run before Save, Elements or any instance property is used, because the
 * static array stays null until then. Each record's position in the file becomes its index, which
 * picks its name and sets its place when saved. Save writes back the same byte buffers that Read
 * filled, and no member here changes them.
 */
using System;
using System.IO;

namespace ccenemyedit
{
	/// <summary>
	/// Each instance wraps one record's raw bytes together with its position in the file.
	/// </summary>
	public class ElementData
	{
		/// <summary>
		/// Record count is file length divided by this with integer division, so 4400 bytes gives
		/// 100 records and 4410 bytes also gives 100, with the last 10 bytes ignored.
		/// </summary>
		public const int BLOCK_SIZE = 44;
		
		/// <summary>
		/// Allocated once per instance and refilled in place by later Read calls.
		/// </summary>
		private byte[] data = new byte[BLOCK_SIZE];
		/// <summary>
		/// Shared by all callers and null until the first Read.
		/// </summary>
		private static ElementData[] elements;
		/// <summary>
		/// Zero-based file position assigned by Read.
		/// </summary>
		private int index;
		/// <summary>
		/// Indexed by record position, so entry 0 names the first record; entries can repeat and
		/// some are a single space or empty, so names do not identify records uniquely, and a
		/// record whose index is past the table's end makes Name throw IndexOutOfRangeException.
		/// </summary>
		private static string[] elementnames = new string[]{"dummy","AquaBeam","AquaBall","Deluge","IceLance","IceBlast","Iceberg","Fireball","FirePillar","Inferno","MagmaBomb","MagmaBurst","Volcano","Bushwhacker","Bushbasher","Carnivore","AeroSaucer","AeroBlaster","Tornado","Uplift","Upheaval","Earthquake","ElectroJolt","ElectroBolt","ThundaStorm","PhotonRay","PhotonBeam","HolyLight","Meteorite","MeteorShower","UltraNova","GravityBlow","Gravitonne","FreeFall","HellSoul","HellBound","BlackHole","(S)FrogPrince","(S)BlueWhale","(S)RedWolf","(S)Salamander","(S)Sonja","(S)Genie","(S)Golem","(S)ThundaSnake","(S)Unicorn","(S)Saints","(S)MotherShip","(S)GrimReaper","TurnBlue","AntiRed","Nimble","Numble","BlueField","Vigora","TurnRed","AntiBlue","Strengthen","Weaken","RedField","Ninety-Nine","TurnGreen","AntiYellow","EagleEye","BatEye","GreenField","InfoScope","TurnYellow","AntiGreen","HiRes","LoRes","YellowField","PhysNegate","TurnWhite","AntiBlack","StrongMinded","WeakMinded","Magnify","MagNegate","TurnBlack","AntiWhite","Genius","Imbecile","Diminish","SealAll","Cure","CurePlus","CureAll","Heal","HealAll","HealPlus","Purify","RecoverAll","HolyHealing","Revive","FullRevival","Revenge","(C)Medicine","(C)Ointment","(C)Recharge","(C)Antidote","(C)Brace","(C)WhiteOut","(C)Panacea","(C)BlackOut","(C)Tablet","(C)Capsule","(C)Nostrum","(T)Inferno","(T)Volcano","(T)RedWolf","(T)Deluge","(T)Iceberg","(T)FrogPrince","(T)Earthquake","(T)ThundaStorm","(T)Golem","(T)Carnivore","(T)Tornado","(T)Sonja","(T)FreeFall","(T)BlackHole","(T)MotherShip","(T)HolyLight","(T)UltraNova","(T)Unicorn","ChronoCross","EL-127","EL-128","EL-129","EL-130","EL-131","EL-132","EL-133","EL-134","EL-135","(@)Z-Slash","(@)DeltaForce","(@)DraggyRider","(@)VitalForce","(@)TossedSalad","(@)Flamenco","(@)DoubleTake","(@)PitchBlack","(@)SwordStorm","(@)DragonSpike","(@)WindSlash","(@)DashSlash","(@)TheStare","(@)MaxDefense","(@)GlideHook","(@)FeralCats","(@)ForeverZero","(@)Dash&Slash","(@)SonicSword","(@)Dive&Drive","(@)GlideHook","(@)FeralCats","(@)ForeverZero","(@)X-Strike","(@)Dash&Slash","(@)Luminaire","(@)FlyingArrow","(@)Pilfer","(@)RedPin","(@)HotShot","(@)WandaIn","(@)WandaSwords","(@)LightninRod","(@)SpiralRay","(@)SunShower","(@)TopShot","(@)GrandFinale","(@)ChillOut","(@)LimeLight","(@)G-Force","(@)AirForce","(@)FlagBearer","(@)SnakeEyes","(@)SnakeSkin","(@)SnakeFangs","(@)DragonRider","(@)AxialAxe","(@)Axiomatic","(@)DragonRider","(@)Gyronimo","(@)Toss&Spike","(@)Cat'sCradle","(@)StringPhone","(@)WebSurfer","(@)HeadButt","(@)Hook&Sinker","(@)BigCatch","(@)Pin-UpGirl","(@)Mix&Match","(@)TestAmeba","(@)K9-Ball","(@)DoggyDunnit","(@)Unleashed","-Star","-Heart","-Flower","(@)HammerBlow","(@)HammerThrow","(@)BallsOfIron","(@)SpiceOfLife","(@)MysteryMenu","(@)DinnerGuest","(@)LongShot","(@)QuickDraw","(@)VitalEnergy","(@)Pillage","(@)CannonBalls","(@)Invincible","(@)BottomsUp","(@)Folding","(@)DirtyDishes","(@)Dash&Gash","(@)SonicSword","(@)Dive&Drive","(@)MaidenHand","(@)MaidenHeart","(@)MaidenFaith","(@)HeadBopper","(@)SexyWink","(@)DanceOnAir","(@)MoonBeams","(@)MoonShine","(@)Lunairetic","(@)BeatIt","(@)24Carrots","(@)What'sUpDoc","(@)CoughDrop","(@)CoughMix","(@)BigBreath","(@)StarLight","(@)StarBurst","(@)StarStruck","(@)Doppelgang","(@)VoodooDance","(@)CartWheel","(@)HoodooGuroo","(@)VegeChopper","(@)VegeMight","(@)VegOut","(@)PopPopPop","(@)SlurpSlurp","(@)BamBamBam","(@)Clothesline","(@)Flip-flop","(@)GraveDigger","(@)JugglerVein","(@)BalloonLoan","(@)OnARoll","(@)LumberJack","(@)SporeCloud","(@)Myconoids","(@)WaterBreath","(@)MerMelody","(@)SirenSong","(@)Snatch","(@)Doodle","(@)Tantrum","(@)RockThrow","(@)TailSpin","(@)TripleKick","(@)JumpThrow","(@)WetPaint","(@)PiggyBoink","(@)BigDeal","(@)HPShuffle","(@)SwordTrick","(@)DireaShadow","(@)HydraShadow","(@)GaraiShadow","(@)HighFive","(@)Gnarly","(@)HangTen","(@)RocketFist ","(@)HairCutter","(@)StrongArm","(@)Medalsome","(@)FoiledAgain","(@)SlapOfCyrus","(@)Multipunch","(@)PunchDrunk","(@)SisterHoods","(@)Pounce","(@)Soothe","(@)Pounce","(@)Soothe","(@)Pounce","(@)Soothe","(@)Pounce","(@)Soothe","(@)Hell'sFury","(@)Pounce","(@)Soothe","(@)CanonCannon","(@)Pounce","(@)Soothe","(@)HeavenCalls"," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," "," ","(@)Lunge"," "," "," ","(@)PutridOdor","(@)NeedleWork"," "," "," ","(@)VaryInnate"," "," ","(@)OwlEyes"," "," ","(@)GunnerGetya"," ","(@)GoBallistic","(@)Dash&Slash","(@)Plasmabeam","(@)Plasmabeam","(@)SuicideBomb"," ","(@)Deluge","(@)DarkBeam","(@)SquirtGun","(@)Brimstone","(@)SuckBlood","(@)Hypnosis","(@)StepDown","(@)PaperMoon","(@)Slots"," ","(S)Golem","(@)BeatenEarth","(@)Surf'sUp","(@)MakeWaves","(@)Breath","(@)Summersolt","(@)Pepporbox","(@)CrossCut","(@)Bite","(@)Sic'em","(@)Peck","(@)TheOld1-2-3","(@)Devour","(@)TwinTurbo","(@)IceSword","(@)FlameSword","(@)StormBlow","(@)AcaciaBlade","(@)FlameKnock"," "," "," ","(@)Shadow","(@)Hi-HoWarCry","(@)HighBeam","(@)MegatonFist","(@)Hi-HoChorus","(@)ToxicBurst","(@)Wallop"," ","(@)Hexahitter","(@)Whop","(@)SwordDance"," ","(@)Death'sOdor","(@)Repair","(@)GnawBones","(@)TripleFist","(@)LavaBreath","(@)LavaRush","(@)FieryBreath","(@)BatBeam","(@)Gnash","(@)Kissy-Wissy","(@)ModeChange","(@)TakeIn","(@)ChokeSlam","(@)BackDrop","(@)BodyPress","(@)Acac.Breath","(@)Lunge"," ","(@)DevilThunda","(@)GlideHook"," ","(@)BayonetGun","(@)BayonetPlus","(@)DarkBreath","(@)Downpour"," "," ","(@)TripleCut","(@)WillBreaker"," ","(@)Rampage","(@)ExhaustGas","(@)AttackAll","(@)DeathSaucer","(@)IceTongs","(@)BugKamikaze","(@)JitterBug","(@)ColdBreath","(@)HotEdge","(@)SpinOff","(@)BombsAway","(@)NaturalGas","(@)Catastrophe","(@)Just4Kicks","(@)FlyLow","(@)JumpStart","(@)Devour","(@)TsunamiBeam","(@)IceBreath","(@)GravityBomb","(@)Charge!","(@)FireBreath"," ","(@)Stinger","(@)BugSwatter","(@)JurasicBeat","(@)CrunchOut","(@)Flap"," ","(@)BadBreath","(@)Raydiation","(@)HolyBreath","(@)DarkEnergy","(@)HeatRay","(@)Vortex","(@)Slime","(@)Multistab","(@)Dash&Gash","(@)SonicSword","(@)ConductaRod","(@)GiddyBreath","(@)BodySlam","(@)SplitNuclei","(@)SlashAll","(@)PowerDive","(@)HeartColor","(@)PeaShooter","(@)BrightEyes"," "," "," "," "," "," ","(@)HolyDragSwd","(@)BoneNeedles","(@)OmegaGreen","(@)OmegaWhite","(@)OmegaBlack","(@)OmegaRed","(@)OmegaYellow","(@)OmegaBlue","(@)Rage","(@)SadnessWave","(@)SpiritsUp","(@)WaveOfFear","(@)NullState","(@)CrashPulse","(@)ToxicBreath","(@)WhiteBreath","(@)DarkBreath","(@)FireBreath","(@)GiddyBreath","(@)AcidicGas","(@)ElementShot","(@)ElementShot","(@)ElementShot","(@)ElementShot","(@)ElementShot","(@)ElementShot","(@)PoisonGas","(@)DarkMist","(@)BlackRain","(@)Goo","(@)GooeyGoo","(@)Bazooka","(@)NeedleWork","(T)????","","","","","","","","","","","","","","",""};
		
		/// <summary>
		/// The relative path resolves against the process's current directory, and FileMode.Open
		/// throws if the file is absent.
		/// </summary>
		public static void Read()
		{
			using(FileStream stream = new FileStream("data\\elements.bin", FileMode.Open, FileAccess.Read))
			{
				// Length is a long and is cast to int before dividing.
				int numelements = (int)stream.Length / BLOCK_SIZE;
				// The array is only allocated on the first call, and grown when the file has grown.
				// Later calls reuse it and refill the existing records in place, so references
				// handed out earlier see the new bytes.
				if(elements == null || elements.Length < numelements)
					Array.Resize(ref elements, numelements);
				
				// Records are read back to back, so record i comes from byte offset i * 44; for
				// example record 3 starts at offset 132.
				for(int i=0;i<numelements;i++)
				{
					// Only slots that are still empty get a new object, so existing instances keep
					// their identity across reloads.
					if(elements[i] == null)
						elements[i] = new ElementData();
					
					// The stream position advances with each read, which lines each buffer up with
					// its own record.
					stream.Read(elements[i].data, 0, BLOCK_SIZE);
					// Reassigned on every load; it drives both Name and the record's place when
					// saved.
					elements[i].index = i;
				}
			}
		}
		
		/// <summary>
		/// Writes every record back to data\elements.bin in index order.
		/// </summary>
		public static void Save()
		{
			// OpenOrCreate creates the file if it is missing, and writing starts at offset 0 over
			// the existing content without truncating it.
			using(FileStream stream = new FileStream("data\\elements.bin", FileMode.OpenOrCreate))
			{
				// The array's length is the largest record count any Read has seen, so that many
				// records are written, each as exactly 44 bytes.
				foreach(ElementData element in elements)
					stream.Write(element.data, 0, BLOCK_SIZE);
			}
		}
		
		/// <summary>
		/// Raw byte at offset 5 of the record.
		/// </summary>
		public byte Color { get { return data[5]; } }
		/// <summary>
		/// Raw byte at offset 6 of the record.
		/// </summary>
		public byte Level { get { return data[6]; } }
		/// <summary>
		/// Looks up the name table by this record's file position.
		/// </summary>
		public string Name { get { return elementnames[index]; } }
		public int Index { get { return index; } }
		/// <summary>
		/// Array.Clone makes a shallow copy, so callers can reorder or replace entries in their
		/// copy without touching the shared array, but the ElementData objects themselves are
		/// shared; calling this before Read throws NullReferenceException.
		/// </summary>
		public static ElementData[] Elements { get { return (ElementData[])elements.Clone(); } }
	}
}
