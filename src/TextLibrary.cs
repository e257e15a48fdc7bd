/*
 * Holds all game text in four tables, English, Spanish, French and Turkish, each indexed by the
 * TEXT_ ids, and exposes one of them through the static library field. Initialize must run before
 * GetString. On its first call it builds all four tables, picks one by GameManager.LANGUAGE,
 * points library at that table and empties the other three. GetString then casts the entry at an
 * id to a string. WindowManager.Initialize reads its button labels through GetString, so this
 * class has to be initialized before that one.
 */
using UnityEngine;
using System;
using Array = UnityScript.Lang.Array;

/// <summary>
/// All members are static, so every instance shares one library and the component itself carries no
/// text state of its own.
/// </summary>
[Serializable]
public class TextLibrary : MonoBehaviour
{
	// Ids of all the text needed in the game
	[NonSerialized] public static int TEXT_HELP = 0;
	/// <summary>
	/// Each id is the position of its text in every language table. Adding a text means inserting
	/// it at the same place in all four tables and shifting every later id by one; if they fall out
	/// of step, GetString returns a neighbouring entry.
	/// </summary>
	[NonSerialized] public static int TEXT_CREDITS = 1;
	[NonSerialized] public static int TEXT_RESET = 2;
	/// <summary>
	/// TEXT_YES and TEXT_NO become WindowManager.yesNoOptions, in that order.
	/// </summary>
	[NonSerialized] public static int TEXT_YES = 3;
	[NonSerialized] public static int TEXT_NO = 4;	
	/// <summary>
	/// WindowManager uses TEXT_ACCEPT both in the Accept/Cancel pair and as the single confirm
	/// label, and TEXT_CANCEL only in the pair.
	/// </summary>
	[NonSerialized] public static int TEXT_ACCEPT = 5;
	[NonSerialized] public static int TEXT_CANCEL = 6;
	[NonSerialized] public static int TEXT_POST = 7;
	[NonSerialized] public static int TEXT_BACK_MENU = 8;
	[NonSerialized] public static int TEXT_LOADING = 9;
	[NonSerialized] public static int TEXT_PLAY = 10;
	[NonSerialized] public static int TEXT_CONTINUE = 11;
	[NonSerialized] public static int TEXT_MORE_GAMES = 12;
	[NonSerialized] public static int TEXT_LEVEL = 13;
	/// <summary>
	/// Shares the value 13 with TEXT_LEVEL. The ten boss profiles sit at indices 14 through 23, so
	/// adding 1 to 10 to this id reaches them, while this id alone returns the level label.
	/// </summary>
	[NonSerialized] public static int TEXT_FIRST_BOSS_ID = TEXT_LEVEL;
	/// <summary>
	/// Starts at 24 because indices 14 through 23 are taken by the boss profiles, one per boss.
	/// </summary>
	[NonSerialized] public static int TEXT_GAME_OVER = 24;	
	[NonSerialized] public static int TEXT_SAVE = 25;
	[NonSerialized] public static int TEXT_PERFECT = 26;
	[NonSerialized] public static int TEXT_BONUS = 27;
	[NonSerialized] public static int TEXT_DOUBLE = 28;
	[NonSerialized] public static int TEXT_RETRY = 29;
	[NonSerialized] public static int TEXT_SCORES = 30;

	// Name of the language you are using
	[NonSerialized] public static string language;
	// Library of text, in order of id
	[NonSerialized] public static Array library;
	// Check if the library was already initialized
	[NonSerialized] public static bool isInitialized = false;
	
	/// <summary>
	/// The four per-language tables, filled in Initialize; after selection only the one that
	/// library refers to keeps its entries, and the rest are emptied.
	/// </summary>
	[NonSerialized] private static Array textLibraryES;
	[NonSerialized] private static Array textLibraryEN;
	[NonSerialized] private static Array textLibraryFR;
	[NonSerialized] private static Array textLibraryTR;

	/// <summary>
	/// Runs its body only on the first call; later calls return at once. The language is therefore
	/// fixed by the value GameManager.LANGUAGE held at that first call, and changing it afterwards
	/// leaves library as it was.
	/// </summary>
	public static void Initialize(){
		// Static fields keep their values across scene loads, so this guard means the tables are
		// built once per run no matter how many scenes call Initialize.
		if(!TextLibrary.isInitialized){
			TextLibrary.isInitialized = true;
			
			// English
			textLibraryEN = new Array( new object[]{
				String.Empty, 
				// Credits
"\n\n\nAn original original\nPixel Harbor game\nin collaboration with\nnorthfield studios.\n\nprogrammer:\nAlex Rowan.\n\nGraphics:\nSam Ortiz\nLee Marsh." +
"\n\ncopyright pixel harbor 2011.\n\ninfo@pixelharbor.example\n\nwww.games.pixelharbor.example\n\nvisit our web.", 
				// Reset
"Are you sure?", 
				// Yes
"Yes",
				// No
"No",
				// Accept
"\nAccept\n",
				// Cancel
"\nCancel\n",
				// Post
"New Record!!! \n Submit your score?",
				// Back menu
"Back to menu?",
				// Loading
"loading...",
				// Play
"START",
				// Continue
"CONTINUE",
				// More games
"More Games",
				// Level
"LEVEL",


				// First boss
"Name:             Midgard Surt    \nAge:               42      \nRange:           lieutenant  \nMissions:       12 \nShip Sunked: 8",
				"Name:             Dominique R.    \nAge:               39      \nRange:           Commander   \nMissions:       27 \nShip Sunked: 12",
				"Name:             Jack Boehm      \nAge:               38      \nRange:           Commander   \nMissions:       24 \nShip Sunked: 19",
				"Name:             George Seil     \nAge:               52      \nRange:           Commander   \nMissions:       51 \nShip Sunked: 29",
				"Name:             Black Wave      \nAge:               Unknown \nRange:           Unknown     \nMissions:       15 \nShip Sunked: 68",
				"Name:             Ronald Z.       \nAge:               58      \nRange:           Captain     \nMissions:       65 \nShip Sunked: 53",
				"Name:             Wolfgang Bauer  \nAge:               44      \nRange:           Captain     \nMissions:       53 \nShip Sunked: 60",
				"Name:            Theo Ulbrecht    \nAge:               52      \nRange:           V.Admiral   \nMissions:       64 \nShip Sunked: 73",
				"Name:             Ivan Alexikov   \nAge:               61      \nRange:           V.Admiral   \nMissions:       83 \nShip Sunked: 94",
				"Name:             Luther Metzger  \nAge:               Unknown \nRange:           Admiral     \nMissions:       102\nShip Sunked: 146",
				// Game Over
"GAME\nOVER",
				// Save
"¿Save progress?",
				// Perfect		
"-PERFECT-",
				// Bonus
"BONUS",
				// Double
"(score x 2)",
				// Retry
"Retry level?",
				// Scores
"SCORES"
			});
			
			// Spanish
			textLibraryES = new Array( new object[]{
				String.Empty, 
				// Credits
"\n\n\nUn juego original de\nPixel Harbor\nCon la colaboración de northfield studios." +
"\n\nprogramado por:\nAlex Rowan.\n\nGraficos:\nSam Ortiz\nLee Marsh." +
"\n\ncopyright pixel harbor 2011.\n\ninfo@pixelharbor.example\n\nwww.games.pixelharbor.example" +
"\n\nvisita nuestra página web.", 
				// Reset
"Estas seguro?", 
				// Yes
"Si",
				// No
"No",
				// Accept
"\nAceptar\n",
				// Cancel
"\nCancelar\n",
				// Post
"Nuevo Record!!! \n¿Actualizar puntuacion en el ranking?",
				// Back menu
"Volver al menu?",
				// Loading
"cargando...",
				// Play
"COMENZAR",
				// Continue
"CONTINUAR",
				// More games
"Mas juegos",
				// Level
"Nivel",


				// First boss
"Nombre:         Midgard Surt   \nEdad:             42      \nRango:           Teniente      \nMisiones:       12 \nHundidos:     8",
				"Nombre:         Dominique R.   \nEdad:             39      \nRango:           Comandante    \nMisiones:       27 \nHundidos:    12",
				"Nombre:         Jack Boehm     \nEdad:             38      \nRango:           Comandante    \nMisiones:       24 \nHundidos:    19",
				"Nombre:         George Seil    \nEdad:             52      \nRango:           Comandante    \nMisiones:       51 \nHundidos:    29",
				"Nombre:         Black Wave     \nEdad:             ???     \nRango:           ???           \nMisiones:       15 \nHundidos:    68",
				"Nombre:         Ronald Z.      \nEdad:             58      \nRango:           Captain       \nMisiones:       65 \nHundidos:    53",
				"Nombre:         Wolfgang Bauer \nEdad:             44      \nRango:           Captain       \nMisiones:       53 \nHundidos:    60",
				"Nombre:         Theo Ulbrecht  \nEdad:             52      \nRango:           V.Almirante   \nMisiones:       64 \nHundidos:    73",
				"Nombre:         Ivan Alexikov  \nEdad:             61      \nRango:           V.Almirante   \nMisiones:       83 \nHundidos:    94",
				"Nombre:         Luther Metzger \nEdad:             ???     \nRango:           Almirante     \nMisiones:       102\nHundidos :   146",
				// Game Over
"JUEGO\nTERMINADO",
				// Save
"¿Guardar progreso?",
				// Perfect		
"PERFECTO",
				// Bonus
"BONUS",
				// Double
"(puntuacion x 2)",
				// Retry
"¿Reintentar nivel?",
				// Scores
"PUNTUACIONES"
			});
			
			// French
			textLibraryFR = new Array( new object[]{
				String.Empty, 
				// Credits
"\n\nUn jeu original\n\nPIXEL HARBOR.\n\n\nProduit et programmé par:\n\nAlex Rowan"+
"\n\nSam Ortiz\n\n\nGraphisme :\n\nJordan\nVale\n\nSam Ortiz"+
"\n\n\nCopyright Pixel Harbor\n2011.\n\n\n\nwww.pixelharbor.example\n\n\nVisitez notre site web", 
				// Reset
"Etes-vous sûr?", 
				// Yes
"Oui",
				// No
"Non",
				// Accept
"accepter",
				// Cancel
"annuler",
				// Post
"Nouveau Record!!! \n Envoyer votre score?",
				// Back menu
"Retour au menu?",
				// Loading
"Chargement\nen cours...",
				// Play
"JOUEZ",
				// Continue
"CONTINUER",
				// More games
"Plus de jeux",
				// Level
"Niveau",


				// First boss
"Nom:         Midgard Surt   \nl'âge:             42      \nClassement:      lieutenant    \nMissions:       12 \nCoulé:     8",
				"Nom:         Dominique R.   \nl'âge:             39      \nClassement:      Commandant    \nMissions:       27 \nCoulé:    12",
				"Nom:         Jack Boehm     \nl'âge:             38      \nClassement:      Commandant    \nMissions:       24 \nCoulé:    19",
				"Nom:         George Seil    \nl'âge:             52      \nClassement:      Commandant    \nMissions:       51 \nCoulé:    29",
				"Nom:         Black Wave     \nl'âge:             ???     \nClassement:      ???           \nMissions:       15 \nCoulé:    68",
				"Nom:         Ronald Z.      \nl'âge:             58      \nClassement:      Captaine      \nMissions:       65 \nCoulé:    53",
				"Nom:         Wolfgang Bauer \nl'âge:             44      \nClassement:      Captaine      \nMissions:       53 \nCoulé:    60",
				"Nom:         Theo Ulbrecht  \nl'âge:             52      \nClassement:      Admiral       \nMissions:       64 \nCoulé:    73",
				"Nom:         Ivan Alexikov  \nl'âge:             61      \nClassement:      Admiral       \nMissions:       83 \nCoulé:    94",
				"Nom:         Luther Metzger \nl'âge:             ???     \nClassement:      Admiral       \nMissions:       102\nCoulé :   146",
				// Game Over
"Jeu fini",
				// Save
"Enregistrer le progrès?",
				// Perfect		
"PARFAITE",
				// Bonus
"BONUS",
				// Double
"(score x 2)",
				// Retry
"Réessayer?",
				// Scores
"SCORES"
			});
			
			// Turco
			textLibraryTR = new Array( new object[]{
				String.Empty, 
				// Credits
"\n\n\nNorthfield Studios iş birliğiyle orijinal bir \nPixel Harbor oyunu."+
"\n\nprogramlama:\nAlex Rowan.\n\nGrafik:\nSam Ortiz" +
"\nLee Marsh.\n\ntelif hakkı pixel harbor 2011."+
"\n\ninfo@pixelharbor.example\n\nwww.games.pixelharbor.example"+
"\n\nweb sayfamızı ziyaret edin.", 
				// Reset
"Emin misiniz?", 
				// Yes
"Evet",
				// No
"Hayır",
				// Accept
"\nKabul\n",
				// Cancel
"\nİptal\n",
				// Post
"Yeni Rekor!!! \n Puanı göndermek istiyor musunuz?",
				// Back menu
"Menüye dön?",
				// Loading
"yükleniyor…",
				// Play
"BASLA",
				// Continue
"DEVAM",
				// More games
"Diğer Oyunlar",
				// Level
"SEVİYE",


				// First boss
"İsim:             Midgard Surt    \nYaş:               42      \nRütbe:           Teğmen  \nGörev:       12 \nBatırılan Gemi: 8",
				"İsim:             Dominique R.    \nYaş:               39      \nRütbe:           Komando   \nGörev:       27 \nBatırılan Gemi: 12",
				"İsim:             Jack Boehm      \nYaş:               38      \nRütbe:           Komando   \nGörev:       24 \nBatırılan Gemi: 19",
				"İsim:             George Seil     \nYaş:               52      \nRütbe:           Komando   \nGörev:       51 \nBatırılan Gemi: 29",
				"İsim:             Black Wave      \nYaş:               Bilinmiyor \nRütbe:           Bilinmiyor     \nGörev:       15 \nBatırılan Gemi: 68",
				"İsim:             Ronald Z.       \nYaş:               58      \nRütbe:           Yüzbaşı     \nGörev:       65 \nBatırılan Gemi: 53",
				"İsim:             Wolfgang Bauer  \nYaş:               44      \nRütbe:           Yüzbaşı     \nGörev:       53 \nBatırılan Gemi: 60",
				"İsim:            Theo Ulbrecht    \nYaş:               52      \nRütbe:           Tümamiral   \nGörev:       64 \nBatırılan Gemi: 73",
				"İsim:             İvan Alexikov   \nYaş:               61      \nRütbe:           Tümamiral   \nGörev:       83 \nBatırılan Gemi: 94",
				"İsim:             Luther Metzger  \nYaş:               Bilinmiyor \nRütbe:           Amiral     \nGörev:       102\nBatırılan Gemi: 146",
				// Game Over
"OYUN\nBİTTİ",
				// Save
"Kaydet?",
				// Perfect		
"-MÜKEMMEL-",
				// Bonus
"BONUS",
				// Double
"(x 2 puan)",
				// Retry
"Tekrar oyna?",
				// Scores
"PUANLAR"
			});
			
			// Assign the language
			if(GameManager.LANGUAGE == "es") {
				// library is assigned the same Array object as textLibraryES, not a copy. Clearing
				// the other three tables below drops their entries while the chosen one keeps all
				// of its own.
				library = textLibraryES;
				textLibraryEN.Clear();
				textLibraryFR.Clear();
				textLibraryTR.Clear();

			} else if(GameManager.LANGUAGE == "fr") {
				// French: library aliases textLibraryFR, and the Spanish, English and Turkish
				// tables are emptied, so none of them can be read back later.
				library = textLibraryFR;
				textLibraryES.Clear();
				textLibraryEN.Clear();
				textLibraryTR.Clear();

			}else if(GameManager.LANGUAGE == "tr") {
				// The comparisons are exact and case-sensitive, so a value such as "TR" or "tr-TR"
				// falls through to English.
				library = textLibraryTR;
				textLibraryES.Clear();
				textLibraryEN.Clear();
				textLibraryFR.Clear();

			}else {
				// Any other value of GameManager.LANGUAGE, including null or an unlisted code such
				// as "de", ends here and selects English without any error.
				library = textLibraryEN;
				textLibraryES.Clear();
				textLibraryTR.Clear();
				textLibraryFR.Clear();
			}

		}
	}
	
	/** Gets a string by calling the ID
	 * @param	id	id of the text wanted
	 * @returns	a string with the texts
	 */
	public static string GetString(int id){
		// Indexes the selected table directly, with no range or type check. library is null until
		// Initialize has run, so an earlier call throws NullReferenceException. Example: with
		// LANGUAGE "fr", GetString(TEXT_YES) reads index 3 and returns "Oui", and
		// GetString(TEXT_FIRST_BOSS_ID + 1) reads index 14, the first boss profile.
		return (string) library[id];
	}
}
