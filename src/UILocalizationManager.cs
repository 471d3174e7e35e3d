/*
 * Keeps two fixed tables of on-screen strings and writes the right cell into registered UI
 * elements. Each row is keyed by a numeric text ID and has one column per language. Elements call
 * Add, which files them under their ID in the menu table when the active scene is the one named
 * Menu, and in the GUI table otherwise; the first Add for a table also builds that table. Awake
 * hooks SceneManager.sceneLoaded, and the next scene load calls ApplyMenuLocalization or
 * ApplyGUILocalization. These read PlayerData.Instance.Language and set each stored element's
 * Text, but only for a table that Add has already built.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Localization store deriving from DRAVATROSingleManager with itself as the type argument. The
/// menu half and the GUI half mirror each other: each has an element dictionary, a jagged text
/// table and an initiated flag. Their ID spaces are separate, so ID 0 names NEXT in the menu table
/// but BUY NITRO in the GUI table.
/// </summary>
public class UILocalizationManager : DRAVATROSingleManager<UILocalizationManager> {
	/// <summary>
	/// Maps a text ID to every menu element registered under it; several elements may share one ID,
	/// so each value is a list. InitMenu creates it, so it stays null until the first Add made
	/// while the Menu scene is active.
	/// </summary>
	private Dictionary<int, List<UILocalizationElement>> mMenuElementsByID;
	/// <summary>
	/// Menu strings indexed as [text ID][language index]. Every row InitMenu builds has eight
	/// columns, so valid language indexes are 0 to 7 and valid IDs are 0 to 133.
	/// </summary>
	private string[][] mMenuTextList;
	/// <summary>
	/// Set at the end of InitMenu. It makes later InitMenu calls return at once, which keeps the
	/// elements already registered, and it is the gate ApplyMenuLocalization checks before touching
	/// anything.
	/// </summary>
	private bool mMenuInitiated;
	
	/// <summary>
	/// GUI counterpart of mMenuElementsByID, created by InitGUI on the first Add made while any
	/// scene other than Menu is active.
	/// </summary>
	private Dictionary<int, List<UILocalizationElement>> mGUIElementsByID;
	/// <summary>
	/// GUI strings indexed as [text ID][language index]. It has 41 rows of eight columns, so valid
	/// IDs are 0 to 40 and valid language indexes 0 to 7.
	/// </summary>
	private string[][] mGUITextList;
	/// <summary>
	/// Set last in InitGUI; it guards against a rebuild and gates ApplyGUILocalization.
	/// </summary>
	private bool mGUIInitiated;
	/// <summary>
	/// Cached build index of the scene named Menu. A value of -1 means not yet resolved, so while
	/// the lookup keeps returning -1, MenuSceneIndex queries the scene manager again on every read.
	/// </summary>
	private int mMenuSceneIndex = -1;
	/// <summary>
	/// Same caching scheme as mMenuSceneIndex, for the scene named Entrence.
	/// </summary>
	private int mEntrenceSceneIndex = -1;

	/// <summary>
	/// Builds the menu dictionary and text table once. The dictionary is created, then the table is
	/// filled, and the flag is set last. After a successful run, further calls return without
	/// discarding the elements that Add has already filed.
	/// </summary>
	private void InitMenu ()
	{
		// Without this guard a second call would replace mMenuElementsByID with an empty
		// dictionary and lose every element registered so far.
		if(mMenuInitiated){return;}
		mMenuElementsByID = new Dictionary<int, List<UILocalizationElement>>();
		// 134 rows, one per menu text ID from 0 to 133, each assigned below by its index. Adding a
		// string means raising this size and giving the UI element that index as its ID; an ID
		// past the last row throws IndexOutOfRangeException when the text is applied.
		mMenuTextList = new string[134][];
		// Column order is the same in every row: column 0 is the English wording and the other
		// seven columns are translations. Example: an element with ID 1 and language index 3
		// receives RETOUR.
		mMenuTextList[0]	= new string[]{"NEXT","İLERİ","NÄCHTER","PROCHAIN","SIGUIENTE","PRÓXIMO","PRÓXIMO","ДАЛЕЕ"}; //Next Button
		mMenuTextList[1]	= new string[]{"BACK","GERİ","ZURÜCK","RETOUR","ATRÁS","ATRÁS","ATRÁS","НАЗАД"}; //Back Button
		mMenuTextList[2]	= new string[]{"GARAGE","GARAJ","GARAGE","GARAGE","GARAJE","GARAGEM","GARAGEM","ГАРАЖ"}; //GARAGE Text
		mMenuTextList[3]	= new string[]{"MORE GAMES","DİĞER OYUNLAR","MEHR SPIELE","PLUS DE JEUX","MÁS JUEGOS","MAIS JOGOS","MAIS JOGOS","ДРУГИЕ ИГРЫ"}; // OUR GAMES Button
		mMenuTextList[4]	= new string[]{"GOOGLE PLAY","PLAY OYUNLAR","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY"}; // Player Login Button
		mMenuTextList[5]	= new string[]{"SETTINGS","AYARLAR","EINSTELLUNGEN","PARAMÈTRES","AJUSTES","CONFIGURAÇÕES","CONFIGURAÇÕES","НАСТРОЙКИ"}; // Settings Button
		// An embedded \n puts a line break inside the label itself, so some translations break
		// onto two lines where another language does not.
		mMenuTextList[6]	= new string[]{"2X ENGINE\nPOWER","2X MOTOR\nGÜCÜ","2X MOTORLEISTUNG","2X PUISSANCE\nDU MOTEUR","POTENCIA\nDE MOTOR 2X","2X POTÊNCIA\nDO MOTOR","2X POTÊNCIA\nDO MOTOR","2 РАЗАМОЩНОСТЬ\nДВИГАТЕЛЯ"}; // 2xEnginePower Panel
		mMenuTextList[7]	= new string[]{"PURCHASE","SATIN AL","KAUF","ACHAT","COMPRA","COMPRA","COMPRA","КУПИТЬ"}; // Purchase Button
		mMenuTextList[8]	= new string[]{"SCENARIO","SENARYO","SZENARIO","SCÉNARIO","ESCENARIO","CENÁRIO","CENÁRIO","СЦЕНАРИЙ"}; // Menu Title
		mMenuTextList[9]	= new string[]{"RACE MODE","YARIŞ MODU","MODE DES RENNENS","MODE COURSE","MODO DE CARRERA","MODO DA CORRIDA","MODO DA CORRIDA","РЕЖИМ ГОНКИ"}; // Menu Title
		mMenuTextList[10]	= new string[]{"TRACK","YOL","SPUR","PISTE","PISTA","PISTA","PISTA","ГОНОЧНАЯ ТРАССА"}; // Menu Title
		mMenuTextList[11]	= new string[]{"OPTIONS","SEÇENEKLER","OPTIONEN","OPTIONS","OPCIONES","OPÇÕES","OPÇÕES","ОПЦИИ"}; // Menu Title
		mMenuTextList[12]	= new string[]{"TRAFFIC\nDENSITY","TRAFİK\nYOĞUNLUĞU","VERKEHRSDICHTE","NIVEAU DE\nCONGESTION ROUTIÈRE","DENSIDAD\nDEL TRÁNSITO","DENSIDADE\nDO TRÁFEGO","DENSIDADE\nDO TRÁFEGO","ПЛОТНОСТЬ\nДВИЖЕНИЯ"}; // Menu Title
		mMenuTextList[13]	= new string[]{"MORNING","GÜNDÜZ","MORGEN","MATIN","MAÑANA","MANHÃ","MANHÃ","УТРО"}; // Menu Element
		mMenuTextList[14]	= new string[]{"SUNSET","GÜN BATIMI","ABEND","SOIR","TARDE","PÔR DO SOL","PÔR DO SOL","ЗАКАТ"}; // Menu Element
		mMenuTextList[15]	= new string[]{"NIGHT","GECE","NACHTS","NUIT","NOCHE","NOITE","NOITE","НОЧЬ"}; // Menu Element
		mMenuTextList[16]	= new string[]{"ONE WAY","TEK YÖN","EINWEG","SENS UNIQUE","UN SENTIDO","MÃO ÚNICA","MÃO ÚNICA","ОДНО-\nСТОРОНКА"}; // Menu Element
		mMenuTextList[17]	= new string[]{"TWO WAY","ÇİFT YÖN","ZWEIWEG","DEUX SENS","DOS SENTIDOS","MÃO DUPLA","MÃO DUPLA","ДВУ-\nСТОРОНКА"}; // Menu Element
		mMenuTextList[18]	= new string[]{"HIGHWAY","OTOBAN","AUTOBAHN","AUTOROUTE","CARRETERA","RODOVIA","RODOVIA","АВТОСТРАДА"}; // Menu Element
		mMenuTextList[19]	= new string[]{"DESERT","ÇÖL","WÜSTE","DÉSERT","DESIERTO","DESERTO","DESERTO","ПУСТЫНЯ"}; // Menu Element
		mMenuTextList[20]	= new string[]{"CITY","ŞEHİR","STADT","EN VILLE","CIUDAD","CIDADE","CIDADE","ГОРОД"}; // Menu Element
		mMenuTextList[21]	= new string[]{"CAREER","KARİYER","WERDEGANG","CARRIÈRE","CARRERA","CARREIRA","CARREIRA","КАРЬЕРА"}; // Menu Element
		mMenuTextList[22]	= new string[]{"INFINITE","SONSUZ","UNENDLICH","INFINI","INFINITO","INFINITO","INFINITO","БЕСКОНЕЧНЫЙ"}; // Menu Element
		mMenuTextList[23]	= new string[]{"TIME AGAINST","ZAMANA KARŞI","ZEIT GEGEN","CONTRE LE TEMPS","CONTRA EL TIEMPO","TEMPO CONTRA","TEMPO CONTRA","НА ВРЕМЯ"}; // Menu Element
		mMenuTextList[24]	= new string[]{"FREE","SERBEST","FREI","LIBRE","GRATIS","LIVRE","LIVRE","БЕСПЛАТНО"}; // Menu Element
		mMenuTextList[25]	= new string[]{"MULTIPLAYER","ÇOKLU OYUNCU","MULTIPLAYER","MULTIJOUEUR","MULTIJUGADOR","MULTIJOGADOR","MULTIJOGADOR","МНОГО\nПОЛЬЗОВАТЕЛЬ"}; // Menu Element
		mMenuTextList[26]	= new string[]{"STORE","DÜKKAN","GESCHÄFT","MAGASIN","TIENDA","LOJA","LOJA","МАГАЗИН"}; // Menu Title
		// The \n\n leaves an empty line between the two parts of the waiting message in most
		// columns; the last column uses a single \n instead.
		mMenuTextList[27]	= new string[]{"RETREIVING STORE ITEMS\n\nPLEASE WAIT...","DÜKAN ÖĞELERİ YÜKLENİYOR\n\nLÜTFEN BEKLEYİN...","ZURÜCKVERFOLGEN VON SHOP ARTIKELN\n\nBITTE WARTEN...","VEUILLEZ PATIENTER.\n\nRECHERCHE DES ARTICLES EN COURS...","RECUPERANDO ARTÍCULOS DE LA TIENDA.\n\nESPERA, POR FAVOR...","RECUPERANDO ITENS DA LOJA,\n\nAGUARDE...","RECUPERANDO ITENS DA LOJA,\n\nAGUARDE...","ПОЛУЧЕНИЕ ДАННЫХ\nОБ ИГРОВОМ СЧЕТЕ..."}; // STORE MESSAGE 
		mMenuTextList[28]	= new string[]{"GENERAL","GENEL","ALLGEMEINES","GÉNÉRAL","GENERAL","GERAL","GERAL","ОБЩИЙ"}; // Tab 1
		// Columns 5 and 6 hold the same text in most rows, but not all; here they differ in
		// spelling.
		mMenuTextList[29]	= new string[]{"CONTROLS","KONTROLLER","KONTROLLEN","CONTRÔLES","CONTROLES","CONTROLES","CONTROLOS","УПРАВЛЕНИЕ"}; // Tab 2
		mMenuTextList[30]	= new string[]{"ADVANCED","GELİŞMİŞ","FORTGESCHRITTEN","AVANCÉ","AVANZADO","AVANÇADO","AVANÇADO","ДОПОЛНИТЕЛЬНО"}; //Tab 3
		mMenuTextList[31]	= new string[]{"CONTROLLER","KUMANDA","REGLER","MANETTE","CONTRALOR","CONTROLADOR","CONTROLADOR","КОНТРОЛЛЕР"}; // controls title
		mMenuTextList[32]	= new string[]{"SENSITIVITY","HASSASİYET","EMPFINDLICHKEIT","SENSIBILITÉ","SENSIBILIDAD","SENSIBILIDADE","SENSIBILIDADE","ЧУВСТВИТЕЛЬНОСТЬ"}; // controls subtitle 1
		mMenuTextList[33]	= new string[]{"AUTO THROTTLE","OTOMATİK GAZ","AUTOMATIK THROTTLE","ACCÉLÉRATEUR AUTOMATIQUE","REGULADOR AUTOMÁTICO","AUTO ACELERAÇÃO","AUTO ACELERAÇÃO","АВТОМАТИЧЕСКАЯ ДРОССЕЛЬ"}; // controls subtitle 2
		mMenuTextList[34]	= new string[]{"AUTO GEAR","OTOMATİK VİTES","AUTOMATIKGETRIEBE","VITESSE AUTOMATIQUE","CAMBIOS AUTOMÁTICOS","AUTO ENGRENAGEM","AUTO ENGRENAGEM","АКПП"}; // controls subtitle 3
		mMenuTextList[35]	= new string[]{"CALIBRATE","KALİBRE ET","KALIBRIEREN","ÉTALONNER","CALIBRAR","CALIBRAR","CALIBRAR","КАЛИБРОВАТЬ"}; // controls subtitle 4
		mMenuTextList[36]	= new string[]{"PREVIEW","ÖN İZLEME","VORSCHAU","APERÇU","PREVISUALIZACIÓN","PRÉ-VISUALIZAÇÃO","PRÉ-VISUALIZAÇÃO","ПРОСМОТР"}; // controls subtitle 5
		// A long single-line warning with no \n in any column, so any wrapping depends on the
		// receiving element.
		mMenuTextList[37]	= new string[]{"THESE SETTINGS MAY REDUCE PERFORMANCE ON LOW POWERED DEVICES","BU AYARLAR DÜŞÜK CİHAZLARDA OYUN PERFORMANSINI AZALTABİLİR","DIESE EINSTELLUNGEN KÖNNEN DIE LEISTUNG VON NIEDRIG ANGETRIEBENEN GERÄTEN REDUZIEREN","CES PARAMÈTRES PEUVENT RÉDUIRE LES PERFORMANCES SUR LES APPAREILS PEU PERFORMANTS","ESTOS AJUSTES REDUCEN EL RENDIMIENTO EN LOS DISPOSITIVOS DE BAJA POTENCIA","ESSA CONFIGURAÇÃO PODE REDUCIR O DESEMPENHO EM DISPOSITIVOS DE BAIXA POTÊNCIA","ESSA CONFIGURAÇÃO PODE REDUCIR O DESEMPENHO EM DISPOSITIVOS DE BAIXA POTÊNCIA","ЭТИ НАСТРОЙКИ МОГУТ СНИЗИТЬ ПРОИЗВОДИТЕЛЬНОСТЬ НА МАЛОМОЩНЫХ УСТРОЙСТВАХ"}; // Advanced settings warning
		mMenuTextList[38]	= new string[]{"MIRRORS ENABLED","AYNALAR AÇIK","SPIEGEL FREIGEGEBEN","MIROIRS ACTIVÉS","ESPEJOS HABILITADOS","ESPELHOS HABILITADOS","ESPELHOS HABILITADOS","ЗЕРКАЛА ВКЛЮЧЕНЫ"}; // Mirrors
		mMenuTextList[39]	= new string[]{"FLOATING DASHBOARD","KAYAR GÖSERGE PANELİ","BEWEGLICHES AMATURENBRETT","TABLEAU DE BORD FLOTTANT","TABLERO FLOTANTE","PAINEL FLUTUANTE","PAINEL FLUTUANTE","ПРИБОРНАЯ ПАНЕЛЬ АВТОМОБИЛЯ"}; // Floating dashboard
		mMenuTextList[40]	= new string[]{"RED CRASH EFFECT","KIRMIZI ÇARPMA EFEKTİ","ROTER UNFALL-EFFEKT","EFFET ACCIDENT ROUGE","EFECTO ACCIDENTE ROJO","EFEITO DE ACIDENTE VERMELHO","EFEITO DE ACIDENTE VERMELHO","ЭФФЕКТ КРАСНОГО АВАРИИ"}; // Red crash effect
		mMenuTextList[41]	= new string[]{"FPS COUNTER","FPS SAYACI","FPS ZÄHLER","COMPTEUR FPS","CONTADOR DE PRIMERA PERSONA","CONTADOR DE FPS","CONTADOR DE FPS","СЧЕТЧИК FPS"}; // FPS counter
		mMenuTextList[42]	= new string[]{"UNITS","BİRMLER","EINHEITEN","UNITÉS","UNIDADES","UNIDADES","UNIDADES","ЕДИНИЦЫ"}; // Tool Bar Title
		mMenuTextList[43]	= new string[]{"LEFT SIDE TRAFFIC","SOLDAN TRAFİK","VERKEHR AUF DER LINKEN SEITE","GAUCHE CIRCULATION DE CÔTÉ","TRÁNSITO LATERAL IZQUIERDO","TRÁFEGO DA ESQUERDA","TRÁFEGO DA ESQUERDA","ЛЕВЫЙ БОКОВОЙ ТРАФИК"}; // Tool Bars lista
		mMenuTextList[44]	= new string[]{"MUSIC","MÜZİK","MUSIK","MUSIQUE","MÚSICA","MÚSICA","MÚSICA","МУЗИКА"};
		mMenuTextList[45]	= new string[]{"SOUND FX","SES EFEKTİ","FX SOUND","SON FX","SONIDOS FX","SOM FX","SOM FX","ЗВУКОВЫЕ FX"};
		mMenuTextList[46]	= new string[]{"SAVE / LOAD","KAYDET / YÜKLE","LADEN/SPEICHERN","ENREGISTRER\nTÉLÉCHARGER","CARGAR/GUARDAR","CARGAR/GUARDAR","CARGAR/GUARDAR","СОХРАНИТЬ\nЗАГРУЗИТЬ"};
		mMenuTextList[47]	= new string[]{"LANGUAGE","DİL","SPRACHE","LANGUE","IDIOMA","LÍNGUA","LÍNGUA","ЯЗЫК"};
		mMenuTextList[48]	= new string[]{"TEST SPECS","TEST VERİLERİ","TEST SPEZIFIKATIONEN","SPÉCIFICATIONS TEST","ESPECS DE PRUEBA","ESPECS DO TESTE","ESPECS DO TESTE","СПЕЦИФИКАЦИИ ТЕСТА"}; //Test Specs 
		mMenuTextList[49]	= new string[]{"HANDLING :","YOL TUTUŞ :","HANDHABUNG :","TENUE DE ROUTE :","MANEJO :","MANEJO :","MANEJO :","УПРАВЛЯЕМОСТЬ :"}; // Specs
		mMenuTextList[50]	= new string[]{"TOP SPEED :","AZAMİ HIZ :","TOP GESCHWINDIGKEIT :","VITESSE DE POINTE :","VELOCIDAD MÁXIMA :","VELOCIDADE MÁXIMA :","VELOCIDADE MÁXIMA :","МАКС. СКОРОСТЬ :"}; // Specs
		mMenuTextList[51]	= new string[]{"FACTORY SPECS","FABRİKA VERİLERİ","FABRIK SPEZIFIKATIONEN","SPÉCIFICATIONS USINE","ESPECS DE FÁBRICA","ESPECS DE FÁBRICA","ESPECS DE FÁBRICA","ЗАВОДСКИЕ СПЕЦ"}; //Factory Specs 
		mMenuTextList[52]	= new string[]{"ENGINE","MOTOR","MOTOR","MOTEUR","MOTOR","MOTOR","MOTOR","ДВИГАТЕЛЬ"}; //Engine 
		mMenuTextList[53]	= new string[]{"BRAKES","FRENLER","BREMSEN","FREINS","FRENOS","FREIOS","FREIOS","ТОРМОЗА"}; //Brakes
		mMenuTextList[54]	= new string[]{"HANDLING","YOL TUTUŞ","HANDHABUNG","TENUE\nDE ROUTE","MANEJO","MANEJO","MANEJO","УПРАВЛЯ"}; //Handling
		mMenuTextList[55]	= new string[]{"PERFORMANCE RATING :","PERFORMANS PUANI :","LEISTUNGSBEWERTUNG :","EVALUATION DE LA PERFORMANCE :","VALORACIÓN DE RENDIMIENTO :","CLASSIFICAÇÃO DE DESEMPENHO :","CLASSIFICAÇÃO DE DESEMPENHO :","РЕЙТИНГ П.ВОДИТЕЛЬНОСТИ :"}; // Performance Rating
		mMenuTextList[56]	= new string[]{"SHORT","KISA","KURZ","COURT","CORTA","CURTO","CURTO","КОРОТКОЕ"}; // Short
		mMenuTextList[57]	= new string[]{"GEAR RATIO","VİTES ORANI","GETRIEBE RATIO","RAPPORT DE\nTRANSMISSION","RELACIÓN DE\nTRANSMISIÓN CORTA","RELAÇÃO DE\nTRANSMISSÃO","RELAÇÃO DE\nTRANSMISSÃO","ПЕРЕДАТОЧНОЕ\nЧИСЛО"}; // Gear Ratio
		mMenuTextList[58]	= new string[]{"LONG","UZUN","LANG","LONG","LARGA","COMPRIDO","COMPRIDO","ДЛИННОЕ"}; // Long
		mMenuTextList[59]	= new string[]{"RIDE HEIGHT","SÜRÜŞ YÜKSEKLİĞİ","FAHRZEUGHÖHE","HAUTEUR DU VÉHICULE","ALTURA DEL VEHICULO","ALTURA AO SOLO","ALTURA AO SOLO","ДОРОЖНЫЙ ПРОСВЕТ"}; // Ride Height 
		mMenuTextList[60]	= new string[]{"FRONT CAMBER","ÖN KAMBER","STURZ VORNE","CARROSSAGE AVANT","INCLINACIÓN DELANTERA","CAMBAGEM DIANTEIRA","CAMBAGEM DIANTEIRA","ПЕРЕДНИЙ РАЗВАЛ"}; // Front Camber
		mMenuTextList[61]	= new string[]{"REAR CAMBER","ARKA KAMBER","STURZ HINTEN","CARROSSAGE ARRIÈRE","INCLINACIÓN TRASERA","CAMBAGEM TRASEIRA","CAMBAGEM TRASEIRA","ЗАДНИЙ РАЗВАЛ"}; // Rear Camber
		mMenuTextList[62]	= new string[]{"UNLOCK","KİLİDİ AÇ","FREISCHALTEN","DÉBLOQUER","DESBLOQUEAR","DESBLOQUEAR","DESBLOQUEAR","РАЗБЛОК"}; // Unlock
		mMenuTextList[63]	= new string[]{"RESTORE","YENİLE","WIEDERHERSTELLEN","RESTAURER","RESTAURAR","RESTAURAR","RESTAURAR","ВОССТАНАВЛИВАТЬ"}; // Restore
		mMenuTextList[64]	= new string[]{"RESTORE\nPURCHASES","ALIMLARI\nYENİLE","KÄUFE\nWIEDERHERSTELLEN","RESTAURER\nACHATS","RESTAURAR\nLAS COMPRAS","RESTAURAR\nCOMPRAS","RESTAURAR\nCOMPRAS","ВОССТАНОВЛЕНИЕ\nПОКУПОК"}; // Restore purchases
		mMenuTextList[65]	= new string[]{"HIGH SCORE","YÜKSEK PUAN","HÖCHSTE PUNKTZAHL","SCORE ÉLEVÉ","PUNTUACIÓN ALTA","PONTUAÇÃO ALTA","PONTUAÇÃO ALTA","ВЫСОКИЙ СЧЕТ"}; // High score
		// Each cell packs three option labels into one string separated by semicolons. This class
		// hands the whole string to the element unchanged and never splits it.
		mMenuTextList[66]	= new string[]{"TILT;BUTTONS;WHEEL","İVME;TUŞLAR;DİREKSİYON","NEIGUNG;TASTEN;LENKRAD","INCLINAISON;TOUCHES;VOLANT","INCLINACIÓN;BOTONES;VOLANTE","INCLINAR;BOTÕES;VOLANTE","INCLINAR;BOTÕES;VOLANTE","НАКЛОН;КНОПКИ;РУЛЬ"}; // Controller options
		mMenuTextList[67]	= new string[]{"LEVEL","BÖLÜM","NIVEAU","NIVEAU","NIVEL","NÍVEL","NÍVEL","UPDУРОВЕНЬATE"}; // Level
		mMenuTextList[68]	= new string[]{"DRIVER POINT","SÜRÜCÜ PUANI","SICHT DES FAHRERS","POINT DU CONDUCTEUR","PUNTO DEL CONDUCTOR","PONTO DO MOTORISTA","PONTO DO MOTORISTA","СЧЕТ ВОДИТЕЛЯ"}; // Driver point
		mMenuTextList[69]	= new string[]{"DRIVER STATS","SÜRÜCÜ İSTATİSTİKLERİ","FAHRER ERKLÄRT","STATS DU CONDUCTEUR","ESTADÍSTICAS DEL CONDUCTOR","ESTATÍSTICAS DO CONTROLADOR","ESTATÍSTICAS DO CONTROLADOR","СТАТИСТИКА ВОДИТЕЛЯ"}; // Driver stats
		mMenuTextList[70]	= new string[]{"TOTAL DISTANCE TRAVELLED :","TOPLAM KATEDİLEN MESAFE :","GELEGTE GESAMTSTRECKE :","DISTANCE TOTALE PARCOURUE :","DISTANCIA TOTAL RECORRIDA :","DISTÂNCIA TOTAL PERCORRIDA :","DISTÂNCIA TOTAL PERCORRIDA","ОБЩЕЕ РАССТОЯНИЕ :"}; // Driver stats - title 1
		mMenuTextList[71]	= new string[]{"TOTAL OVERTAKES :","TOPLAM SOLLAMA :","TOTAL ÜBERHOLT :","TOTAL DÉPASSÉ :","NÚMERO TOTAL DE ADELANTAMIENTOS :","NÚMERO TOTAL DE ULTRAPASSAGENS :","NÚMERO TOTAL DE ULTRAPASSAGENS :","ОБЩЕЕ ОБГОНЫ :"}; // Driver stats - title 2
		mMenuTextList[72]	= new string[]{"MAX OVERTAKE COMBO :","MAKSİMUM KOMBO SOLLAMA :","MAX ÜBERHOLUNGS-COMBO :","MAX DE COMBO DÉPASSÉ :","COMBO MÁXIMO DE ADELANTAMIENTOS","COMBINAÇÃO DE ULTRAPASSAGENS MÁXIMAS :","COMBINAÇÃO DE ULTRAPASSAGENS MÁXIMAS :","МАКС. ОБГОН-КОМБО :"}; // Driver stats - title 3
		mMenuTextList[73]	= new string[]{"TIME ELAPSED IN OPPOSITE LINE :","TERS YÖNDEKİ ZAMAN :","VERSTRICHENE ZEIT IN DER LINIE DES GEGNERS :","TEMPS ÉCOULÉ DANS LA LIGNE CONTRAIRE :","TIEMPO TRANSCURRIDO EN LA VÍA OPUESTA :","TEMPO DECORRIDO NA LINHA OPOSTA :","TEMPO DECORRIDO NA LINHA OPOSTA :","ПРОШЛО ВРЕМЕНИ НА ОБРАТНОЙ СТОРОНЕ :"}; // Driver stats - title 4
		mMenuTextList[74]	= new string[]{"CAREER LEVEL REACHED :","ULAŞILAN KARİYER SEVİYESİ :","BERUFLICHE KARRIERE ERREICHT :","NIVEAU DE CARRIÈRE ATTEINT :","NIVEL DE CARRERA ALCANZADO :","NÍVEL DE CARREIRA ALCANÇADO :","NÍVEL DE CARREIRA ALCANÇADO :","ДОСТИГНУТЫЙ УРОВЕНЬ КАРЬЕРЫ :"}; // Driver stats - title 5
		mMenuTextList[75]	= new string[]{"MULTIPLAYER RACE WINS :","ÇOKLU OYUNCU YARIŞ ZAFERİ :","MULTIPLAYER RENNEN GEWINNT :","COURSE MULTIJOUEUR GAGNÉE :","CARRERAS MULTIJUGADOR GANADAS :","VITÓRIAS CORRIDAS MULTIJOGADOR :","VITÓRIAS CORRIDAS MULTIJOGADOR :","КОЛ.ВО ПОБЕД В МНОГОПОЛЬЗОВАТЕЛЬСКИХ ГОНКАХ :"}; // Driver stats - title 6
		mMenuTextList[76]	= new string[]{"MONEY EARNED :","KAZANILAN PARA :","VERDIENTES GELD :","ARGENT GAGNÉ :","DINERO GANADO :","DINHEIRO GANHO :","DINHEIRO GANHO :","ЗАРАБОТАННЫЕ ДЕНЬГИ :"}; // Driver stats - title 7
		mMenuTextList[77]	= new string[]{"MONEY SPENT :","HARCANAN PARA :","GELD AUSGEBEN :","ARGENT DÉPENSÉ :","DINERO GASTADO :","DINHEIRO GASTO :","DINHEIRO GASTO :","ПОТРАЧЕННЫЕ ДЕНЬГИ :"}; // Driver stats - title 8
		mMenuTextList[78]	= new string[]{"DRIVER POINT :","SÜRÜCÜ PUANI :","SICHT DES FAHRERS :","POINT DU CONDUCTEUR :","PUNTO DEL CONDUCTOR :","PONTO DO MOTORISTA :","PONTO DO MOTORISTA :","СЧЕТ ВОДИТЕЛЯ :"}; // Driver stats - title 9
		mMenuTextList[79]	= new string[]{"TIME ELAPSED IN HIGH SPEED :","YÜKSEK HIZDA GEÇEN ZAMAN :","VERSTRICHENE ZEIT BEI HÖCHTSGESCHWINDIGKEIT :","TEMPS ÉCOULÉ EN HAUTE VITESSE :","TIEMPO TRANSCURRIDO A ALTA VELOCIDAD :","TEMPO DECORRIDO EM ALTA VELOCIDADE :","TEMPO DECORRIDO EM ALTA VELOCIDADE :","ПРОШЕДШЕЕ ВРЕМЯ НА ВЫСОКОЙ СКОРОСТИ :"}; // Driver stats - title 10
		mMenuTextList[80]	= new string[]{"GOLD EARNED :","KAZANILAN ALTIN :","VERDIENTES GOLD :","OR GAGNÉ :","ORO GANADO :","OURO GANHO :","OURO GANHO :","ЗАРАБОТАННОЕ ЗОЛОТО :"}; // Driver stats - gold earned
		mMenuTextList[81]	= new string[]{"NUMBER OF RACE ACCOMPLISHED :","TAMAMLANAN YARIŞ SAYISI :","ANZAHL DER RENNEN ERREICHT :","NOMBRE DE COURSES TERMINÉES :","NÚMERO DE CARRERAS LOGRADAS :","NÚMERO DA CORRIDA CUMPRIDA:","NÚMERO DA CORRIDA CUMPRIDA:","КОЛИЧЕСТВО ПРОВЕДЕННЫХ ГОНОК :"}; // Driver stats - races accomplished
		mMenuTextList[82]	= new string[]{"TOTAL DRIVE TIME: ","TOPLAM SÜRÜŞ ZAMANI :","KOMPLETTE FAHRTZEIT :","TEMPS DE CONDUITE TOTAL :","TIEMPO TOTAL DE CONDUCCIÓN :","TEMPO TOTAL DE CONDUÇÃO :","TEMPO TOTAL DE CONDUÇÃO :","ОБЩЕЕ ВРЕМЯ В ГОНКЕ :"}; // Driver stats - title 11
		mMenuTextList[83]	= new string[]{"MAX SPEED :","MAKSİMUM HIZ :","HÖCHSTGESCHWINDIGKEIT :","VITESSE MAXIMALE :","VELOCIDAD MÁXIMA :","VELOCIDADE MÁXIMA :","VELOCIDADE MÁXIMA :","МАКС. СКОРОСТЬ :"}; // Driver stats - title 12
		mMenuTextList[84]	= new string[]{"AVERAGE SPEED :","ORTALAMA HIZ :","DURCHSCHNITTSGESCHWINDIGKEIT :","VITESSE MOYENNE :","VELOCIDAD PROMEDIO :","VELOCIDADE MÉDIA :","VELOCIDADE MÉDIA :","СРЕД. СКОРОСТЬ :"}; // Driver stats - title 13
		mMenuTextList[85]	= new string[]{"NUMBER OF CRASHES :","KAZA SAYISI:","ANZAHL DER UNFÄLLE :","NOMBRE D'ACCIDENTS :","NÚMERO DE ACCIDENTES :","NÚMERO DE ACIDENTES :","NÚMERO DE ACIDENTES :","КОЛИЧЕСТВО АВАРИЙ :"}; // Driver stats - title 14
		mMenuTextList[86]	= new string[]{"NUMBER OF NITRO USED :","KULLANILAN NİTRO SAYISI:","GENUTZTE MENGE VON NITRO :","NOMBRE DE NITROS UTILISÉS :","NÚMERO DE NITRO UTILIZADO :","NÚMERO DE NITRO UTILIZADOS :","NÚMERO DE NITRO UTILIZADOS :","КОЛИЧЕСТВО ИСПОЛЬЗОВАННОГО НИТРО :"}; // Driver stats - title 15
		// Identical wording also appears as GUI row 21. Each table is read only by its own Apply
		// method, so both copies are needed for elements in both kinds of scene.
		mMenuTextList[87]	= new string[]{"LOADING...","YÜKLENİYOR...","WIRD GELADEN...","CHARGEMENT EN COURS...","CARGANDO...","CARREGANDO...","CARREGANDO...","ЗАГРУЗКА..."}; // LOADING
		mMenuTextList[88]	= new string[]{"DAY","GÜN","TAG","JOURNÉE","DÍA","DIA","DIA","ДЕНЬ"}; // DAY
		mMenuTextList[89]	= new string[]{"GET","AL","BEKOMMEN","OBTENIR","OBTENER","OBTER","OBTER","ПОЛУЧИТЬ"}; // GET
		mMenuTextList[90]	= new string[]{"DAILY BONUS","GÜNLÜK BONUS","TÄGLICHER BONUS","BONUS QUOTIDIEN","BONIFICACIÓN DIARIA","BÔNUS DIÁRIO","BÔNUS DIÁRIO","ЕЖЕДНЕВНЫЙ БОНУС"}; // DAILY BONUS
		mMenuTextList[91]	= new string[]{"TAKEN","ALINDI","GENOMMEN","PRIS","TOMADA","OCUPADO","OCUPADO","ПОЛУЧЕНО"}; // TAKEN
		mMenuTextList[92]	= new string[]{"LIKE US\nON FACEBOOK","FACEBOOK'DA\nBEĞENİN","UNS AUF\nFACEBOOK\nMÖGEN","AIMEZ-NOUS\nSUR FACEBOOK","SÍGUENOS\nEN FACEBOOK","CURTA-NOS\nNO FACEBOOK","CURTA NOSSA\nPÁGINA\nNO FACEBOOK","НРАВИТСЯ МЫ\nНА FACEBOOK"}; // LIKE US ON FACEBOOK 
		mMenuTextList[93]	= new string[]{"FOLLOW US\nON TWITTER","TWITTER'DA\nTAKİP EDİN","FOLGE UNS\nAUF TWITTER","SUIVEZ-NOUS\nSUR TWITTER","SÍGUENOS\nEN TWITTER","SIGA-NOS\nNO TWITTER","SIGA-NOS\nNO TWITTER","СЛЕДИТЕ ЗА\nНАМИ В\nТВИТТЕРЕ"}; // FOLLOW US ON TWITTER
		mMenuTextList[94]	= new string[]{"SUBSCRIBE US\nON YOUTUBE","YOUTUBE'DA\nABONE OLUN","ABONNIERE\nUNS AUF\nYOUTUBE","ABONNEZ-VOUS\nCHEZ NOUS\nSUR YOUTUBE","SUSCRÍBETE\nEN YOUTUBE","ASSINE NOSSO\nCANAL\nNO YOUTUBE","SUBSCREVA O\nNOSSO CANAL\nDO YOUTUBE","ПОДПИСЫВАЙТЕСЬ\nНА YOUTUBE"}; // SUBSCRIBE US ON YOUTUBE
		mMenuTextList[95]	= new string[]{"WATCH VIDEO\nADVERTISEMENT","VİDYO REKLAMI\nİZLEYİN","VIDEOANZEIGE\nANSEHEN","REGARDER UNE\nANNONCE VIDÉO","VER VIDEO\nANUNCIO","ASSISTA A\nANÚNCIOS DE VÍDEO","ASSISTA A\nANÚNCIOS DE VÍDEO","СМОТРЕТЬ\nВИДЕО-РЕКЛАМУ"}; //WATCH VIDEO ADVERTISEMENT
		mMenuTextList[96]	= new string[]{"LEADERBOARDS","SKOR TABLOLARI","BESTENLISTEN","CLASSEMENTS","CLASIFICACIÓN","TABELAS DE CLASSIFICAÇÃO","TABELA DE LIDERANÇA","ТАБЛИЦА ЛИДЕРОВ"}; // VIEW LEADERBOARDS
		mMenuTextList[97]	= new string[]{"ACHIEVEMENTS","BAŞARILAR","ERFOLGE","RÉALISATIONS","LOGROS","REALIZAÇÕES","REALIZAÇÕES","ДОСТИЖЕНИЯ"}; // VIEW ACHIEVEMENTS
		// Same strings as row 4 under a different ID, so two controls can show this label while
		// staying separately addressable.
		mMenuTextList[98]	= new string[]{"GOOGLE PLAY","PLAY OYUNLAR","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY","GOOGLE PLAY"}; // Turn On/ Off Google Play Services barToggle
		mMenuTextList[99]	= new string[]{"RANDOM","RASTGELE","ZUFÄLLIG","ALÉATOIRE","ALEATORIO","ALEATÓRIA","ALEATÓRIA","СЛУЧАЙНЫЙ"}; // UI invitation filter name
		mMenuTextList[100]	= new string[]{"INVITATION","DAVET","EINLADUNG","INVITATION","INVITACIÓN","CONVITE","CONVITE","ПРИГЛАШЕНИЕ"}; // UI invitation filter name
		mMenuTextList[101]	= new string[]{"WINS","ZAFER","GEWINNT","VICTOIRES","VICTORIAS","VITÓRIAS","VITÓRIAS","ПОБЕДЫ"}; // UI matches UI matches won 
		mMenuTextList[102]	= new string[]{"CLOUD","BULUT","CLOUD","CLOUD","NUBE","NUVEM","NUVEM","ОБЛАКА"}; // UI matches cloud temp name ;
		mMenuTextList[103]	= new string[]{"LOCAL :","YEREL :","LOKAL :","LOCAL","LOCAL :","LOCAL :","LOCAL :","ЛОКАЛЬНЫЙ :"}; // UI matches local temp name 1
		mMenuTextList[104]	= new string[]{"DATE :","TARİH :","DATUM :","DATE","FECHA :","DATA :","DATA :","ДАТА :"}; // UI matches cloud temp name 2; 3
		mMenuTextList[105]	= new string[]{"VEHICLES :","ARABALAR :","FAHRZEUGE :","VÉHICULES","VEHÍCULOS :","VEÍCULOS :","VEÍCULOS :","АВТО :"}; // UI matches cloud temp name 4
		mMenuTextList[106]	= new string[]{"CASH :","PARA :","CASH :","EN ESPÈCES :","EFECTIVO :","DINHEIRO :","DINHEIRO :","НАЛИЧНЫЕ ДЕНЬГИ :"}; // UI matches cloud temp name 5 
		mMenuTextList[107]	= new string[]{"GOLD :","ALTIN :","GOLD :","OR :","ORO :","OURO :","OURO :","ЗОЛОТО :"}; // UI matches cloud temp name 6 
		mMenuTextList[108]	= new string[]{"SAVE","KAYDET","SPEICHERN","ENREGISTRER","GUARDAR","SALVAR","SALVAR","СОХРАНИТЬ"}; // UI matches cloud temp name 7
		mMenuTextList[109]	= new string[]{"LOAD","YÜKLE","HOCHLADEN","TÉLÉCHARGER","CARGAR","CARREGAR","CARREGAR","ЗАГРУЗИТЬ"}; // UI matches cloud temp name 8 
		mMenuTextList[110]	= new string[]{"CONTINUE","DEVAM","FORTSETZEN","CONTINUER","CONTINUAR","CONTINUAR","CONTINUAR","ПРОДОЛЖАТЬ"}; // UI matches restore button 	
		mMenuTextList[111]	= new string[]{"CANCEL","İPTAL","STORNIEREN","ANNULER","CANCELAR","CANCELAR","CANCELAR","ОТМЕНА"}; // UI matches cancel button restore matches
		// Every column holds the same text, so switching language leaves this label unchanged.
		mMenuTextList[112]	= new string[]{"GAME CENTER","GAME CENTER","GAME CENTER","GAME CENTER","GAME CENTER","GAME CENTER","GAME CENTER","GAME CENTER"}; // Turn On/ Off Apple Game Center	barToggle
		mMenuTextList[113]	= new string[]{"AVAILABLE FOR SHORT TIME","KISA SÜRE İÇİN GEÇERLİ","FÜR KURZE ZEIT VERFÜGBAR","DISPONIBLE POUR PEU DE TEMPS","DISPONIBLE POR POCO TIEMPO","DISPONÍVEL POR POUCO TEMPO","DISPONÍVEL POR POUCO TEMPO","ДОСТУПНЫЕ НА КОРОТКОЕ ВРЕМЯ"}; // Available for short time
		mMenuTextList[114]	= new string[]{"REMOVE ADS","REKLAMLARI\nKALDIR","ANZEIGEN\nENTFERNEN","SUPPRIMER\nLA PUB","ELIMINAR\nAVISOS","REMOVER\nANÚNCIOS","REMOVER\nANÚNCIOS","УБИРАТЬ\nРЕКЛАМУ"}; // Remove Ads button
		mMenuTextList[115]	= new string[]{"EXTRA LIFE","EKSTRA CAN","EXTRA LEBEN","VIE\nSUPPLÉMENTAIRE","VIDA EXTRA","VIDA EXTRA","VIDA EXTRA","ДОПОЛНИТЕЛЬНАЯ\nЖИЗНЬ"}; // Extra Life button
		mMenuTextList[116]	= new string[]{"CASH DOUBLER","2 KAT PARA","CASH\nVERDOPPLER","DOUBLEUR\nDE CASH","DUPLICADOR\nDE EFECTIVO","DOBRADOR\nDE CAIXA","DOBRADOR\nDE CAIXA","УДВОИТЕЛЬ\nДЕНЕГ"}; // Cash Doubler button
		mMenuTextList[117]	= new string[]{"YOUR COMMENTS ARE VERY IMPORTANT TO US FOR FEATURE UPDATES","YORUMLARINIZ YENİ GÜNCELLEMELERDE BİZİM İÇİN ÇOK ÖNEMLİDİR","DEINE MEINUNG IST FÜR ZUKÜNFTIGE UPDATES WICHTIG","VOS COMMENTAIRES SONT TRÈS IMPORTANTS POUR LES MISES À JOUR","TUS COMENTARIOS SON MUY IMPORTANTES PARA NOSOTROS PARA ACTUALIZAR LAS CARACTERÍSTICAS","SEUS COMENTÁRIOS SÃO MUITO IMPORTANTES PARA NOSSAS ATUALIZAÇÕES DOS RECURSOS","SEUS COMENTÁRIOS SÃO MUITO IMPORTANTES PARA NOSSAS ATUALIZAÇÕES DOS RECURSOS","ВАШИ КОММЕНТАРИИ ОЧЕНЬ ВАЖНЫ НАМ ДЛЯ БУДУЩИХ ОБНОВЛЕНИЙ"}; // FEATURE UPDATE
		mMenuTextList[118]	= new string[]{"PLEASE RATE US ON GOOGLE PLAY STORE IF YOU LIKE THE GAME","OYUNU BEĞENDİYSENİZ GOOGLE PLAY STORE DA LÜTFEN BİZE OY VERİN","BITTE BEWERTE UNS AUF GOOGLE PLAY STORE, FALLS DIR DAS SPIEL GEFÄLLT","VEUILLEZ NOUS NOTER NOUS SUR GOOGLE PLAY STORE SI VOUS AIMEZ LE JEU","CALIFÍCANOS EN LA TIENDA DE GOOGLE PLAY SI TE GUSTA EL JUEGO","FAVOR AVALIE-NOS NO GOOGLE PLAY STORE SE VOCÊ GOSTA DO JOGO","FAVOR AVALIE-NOS NO GOOGLE PLAY STORE SE VOCÊ GOSTA DO JOGO","ОЦЕНИТЕ НАС В GOOGLE PLAY ЕСЛИ ВАМ ПОНРАВИЛОСЬ НАШЕ ПРИЛОЖЕНИЕ"}; //RATE OF GOOGLE PLAY
		mMenuTextList[119]	= new string[]{"PLEASE RATE US ON APP STORE IF YOU LIKE THE GAME","OYUNU BEĞENDİYSENİZ APP STORE DA LÜTFEN BİZE OY VERİN","BITTE BEWERTE UNS AUF APP STORE, FALLS DIR DAS SPIEL GEFÄLLT","VEUILLEZ NOUS NOTER NOUS SUR APP STORE SI VOUS AIMEZ LE JEU","CALIFÍCANOS EN LA TIENDA DE APLICACIONES SI TE GUSTA EL JUEGO","FAVOR AVALIE-NOS NO APP STORE SE VOCÊ GOSTA DO JOGO","FAVOR AVALIE-NOS NO APP STORE SE VOCÊ GOSTA DO JOGO","ОЦЕНИТЕ НАС В GAME CENTER ЕСЛИ ВАМ ПОНРАВИЛОСЬ НАШЕ ПРИЛОЖЕНИЕ"}; // RATE OF APPSTORE
		mMenuTextList[120]	= new string[]{"RATE US","BİZE OY VERİN","BEWERTE UNS","ÉVALUEZ NOUS","CALIFÍCANOS","NOS AVALIE","NOS AVALIE","ОЦЕНИТЕ НАС"}; // RATE US
		mMenuTextList[121]	= new string[]{"NEVER","ASLA","NOCH NIE","JAMAIS","NUNCA","NUNCA","NUNCA","НИКОГДА"}; // NEVER
		mMenuTextList[122]	= new string[]{"LATER","SONRA","SPÄTER","PLUS TARD","MÁS TARDE","MAIS TARDE","MAIS TARDE","ПОЗЖЕ"}; // LATER
		mMenuTextList[123]	= new string[]{"RALLY GAME ?","RALLİ OYUNU ?","RENNFAHRER SPIEL ?","JEU RALLYE ?","¿JUEGO DE RALLY ?","JOGO DE RALI ?","JOGO DE RALI ?","РАЛЛИ ?"}; // RALLY GAME
		mMenuTextList[124]	= new string[]{"DOWNLOAD","İNDİR","HERUNTERLADEN","TÉLÉCHARGER","DESCARGAR","DESCARREGAR","DESCARREGAR","СКАЧАТЬ"}; // DOWNLOAD
		// This row is the question text only; the answer labels live in their own rows, such as
		// row 126 for EXIT and row 111 for CANCEL.
		mMenuTextList[125]	= new string[]{"DO YOU WANT EXIT TO ANDROID?","ÇIKMAK İSTİYOR MUSUNUZ?","MÖCHTEST DU DAS ANDROID VERLASSEN?","VOULEZ-VOUS QUITTER POUR ANDROID ?","¿QUIERES SALIR DE ANDROID ?","VOCÊ QUER SAIR PARA O ANDROID ?","VOCÊ QUER SAIR PARA O ANDROID ?","ВЫ ХОТИТЕ ВЫЙТИ НА ANDROID ?"}; // EXIT QUESTION
		mMenuTextList[126]	= new string[]{"EXIT","ÇIKIŞ","VERLASSEN","SORTIR","SALIR","SAÍDA","SAÍDA","ВЫХОД"}; // EXIT
		mMenuTextList[127]	= new string[]{"WIN THE RACE !","YARIŞI KAZAN !","GEWINNE DAS RENNEN !","GAGNEZ LA COURSE !","¡GANAR LA CARRERA !","GANHAR A CORRIDA !","GANHAR A CORRIDA !","ВЫИГРАЙТЕ ГОНКУ !"}; // OBJECTIVE - WIN THE RACE - TITLE
		mMenuTextList[128]	= new string[]{"-FINISH FIRST","-BİRİNCİ BİTİR","-BEENDE ZUERST","-TERMINER\n EN PREMIER","-TERMINAR\n PRIMERO","-FINALIZAR\n PRIMEIRO","-FINALIZAR\n PRIMEIRO","-ЗАВЕРШИТЕ\n НА ПЕРВОМ"}; // OBJECTIVE - WIN THE RACE
		// Close to row 46 but with spaces around the slash and no line break, so the two IDs suit
		// differently sized controls.
		mMenuTextList[129]	= new string[]{"SAVE / LOAD","KAYDET / YÜKLE","LADEN / SPEICHERN","ENREGISTRER / TÉLÉCHARGER","CARGAR / GUARDAR","CARGAR / GUARDAR","CARGAR / GUARDAR","СОХРАНИТЬ / ЗАГРУЗИТЬ"}; // LIGHTING - SAVE / LOAD
		// Short button label with a line break; row 131 holds the longer one-line wording for a
		// separate control.
		mMenuTextList[130]	= new string[]{"PRIVACY\nPOLICY","GİZLİLİK\nPOLİTİKASI","DATENSCHUTZ-\nBESTIMMUNGEN","POLITIQUE DE\nCONFIDENTIALITÉ","POLÍTICA DE\nPRIVACIDAD","POLÍTICA DE\nPRIVACIDADE","POLÍTICA DE\nPRIVACIDADE","ПОЛИТИКА\nКОНФИДЕНЦИАЛЬНОСТИ"}; // Privacy Policy Button
		mMenuTextList[131]	= new string[]{"READ PRIVACY POLICY","GİZLİLİK POLİTİKASINI OKU","LESEN SIE DIE DATENSCHUTZRICHTLINIE","LIRE LA POLITIQUE DE CONFIDENTIALITÉ","LEER LA POLÍTICA DE PRIVACIDAD","LEIA A POLÍTICA DE PRIVACIDADE","LEIA A POLÍTICA DE PRIVACIDADE","ЧТЕНИЕ ПОЛИТИКИ КОНФИДЕНЦИАЛЬНОСТИ"}; // Privacy Policy Read Button
		mMenuTextList[132]	= new string[]{"WITHDRAW CONSENT AND QUIT","ONAYI GERİ AL VE ÇIK","EINWILLIGUNG ZURÜCKZIEHEN UND BEENDEN ","RETIRER LE CONSENTEMENT ET QUITTER ","RETIRAR EL CONSENTIMIENTO Y DEJAR DE FUMAR","RETIRAR O CONSENTIMENTO E SAIR","RETIRAR O CONSENTIMENTO E SAIR","ОТОЗВАТЬ СОГЛАСИЕ И ВЫЙТИ"}; // Withdraw Consent to Privacy Policy button
		// The longest menu entry. In every column the consent text is one string, with a \n
		// separating its two paragraphs.
		mMenuTextList[133]	= new string[]{"YOU HAVE CURRENTLY REPRESENT THAT YOU ARE AT THE AGE OF 13 OR OLDER AND YOU HAVE GIVEN YOUR CONSENT TO DRAVATRO GAMES ABOUT DISCLOSURE OF THE ADVERTISING ID OF YOUR DEVICE TO THE ADVERTISING FIRMS\nYOU CAN READ PRIVACY POLICY AND ALSO WITHDRAW YOUR CONSENT. IF YOU WITHDRAW YOUR CONSENT, GAME WILL CLOSE. ","13 YAŞINDA VEYA DAHA BÜYÜK OLDUĞUNUZU VE İLGİLERİME GÖRE KULLANICI TABANLI REKLAMLARIN GÖSTERİLMESİ İÇİN BU CİHAZIN REKLAM TANITIM KİMLİĞİNİ REKLAM FİRMALARINA GÖNDERİLMESİNE İZİN VERDİĞİNİZİ ONAYLAMIŞTINIZ.\nDİLERSENİZ GİZLİLİK POLİTİKASINI TEKRAR OKUYABİLİR VE ONAYINIZI GERİ ALABİLİRSİNİZ. ONAYINIZI GERİ ALDIĞINIZ TAKDİRDE OYUN KAPANACAKTIR.","SIE HABEN DERZEIT DARGESTELLT, DASS SIE IM ALTER VON 13 JAHREN ODER ÄLTER SIND, UND SIE HABEN IHRE EINWILLIGUNG ZU DRAVATRO GAMES FÜR DIE GEMEINSAME NUTZUNG DER WERBE-ID IHRES GERÄTS MIT DEN WERBEFIRMEN GEGEBEN.\nSIE KÖNNEN DIE DATENSCHUTZERKLÄRUNG LESEN UND IHRE EINWILLIGUNG AUCH WIDERRUFEN. WENN SIE IHRE EINWILLIGUNG ZURÜCKZIEHEN, WIRD DAS SPIEL GESCHLOSSEN. ","VOUS AVEZ ACTUELLEMENT REPRÉSENTÉ QUE VOUS ÊTES À L'ÂGE DE 13 ANS OU PLUS ET VOUS AVEZ DONNÉ VOTRE CONSENTEMENT À DRAVATRO GAMES POUR LE PARTAGE DE L'ID DE PUBLICITÉ DE VOTRE APPAREIL AVEC LES ENTREPRISES DE PUBLICITÉ.\nVOUS POUVEZ LIRE LA POLITIQUE DE CONFIDENTIALITÉ ET ÉGALEMENT RETIRER VOTRE CONSENTEMENT. SI VOUS RETIREZ VOTRE CONSENTEMENT, LE JEU FERMERA. ","USTED HA REPRESENTADO ACTUALMENTE QUE USTED ES A LA EDAD DE 13 AÑOS O MÁS Y USTED HA DADO SU CONSENTIMIENTO A DRAVATRO GAMES PARA COMPARTIR EL IDENTIFICADOR DE PUBLICIDAD DE SU DISPOSITIVO CON LAS FIRMAS DE PUBLICIDAD\nUSTED PUEDE LEER LA POLÍTICA DE PRIVACIDAD Y TAMBIÉN RETIRAR SU CONSENTIMIENTO. SI RETIRA SU CONSENTIMIENTO, EL JUEGO SE CERRAR. ","VOCÊ TEM ATUALMENTE REPRESENTADO QUE VOCÊ ESTÁ COM A IDADE DE 13 ANOS OU MAIS E VOCÊ TEM DADO O SEU CONSENTIMENTO PARA DRAVATRO GAMES PARA A PARTILHA DA IDENTIFICAÇÃO DE PUBLICIDADE DO SEU DISPOSITIVO COM AS EMPRESAS DE PUBLICIDADE\nVOCÊ PODE LER A POLÍTICA DE PRIVACIDADE E TAMBÉM RETIRAR O SEU CONSENTIMENTO. SE VOCÊ RETIRAR O SEU CONSENTIMENTO, O JOGO VAI FECHAR. ","VOCÊ TEM ATUALMENTE REPRESENTADO QUE VOCÊ ESTÁ COM A IDADE DE 13 ANOS OU MAIS E VOCÊ TEM DADO O SEU CONSENTIMENTO PARA DRAVATRO GAMES PARA A PARTILHA DA IDENTIFICAÇÃO DE PUBLICIDADE DO SEU DISPOSITIVO COM AS EMPRESAS DE PUBLICIDADE\nVOCÊ PODE LER A POLÍTICA DE PRIVACIDADE E TAMBÉM RETIRAR O SEU CONSENTIMENTO. SE VOCÊ RETIRAR O SEU CONSENTIMENTO, O JOGO VAI FECHAR. ","ВЫ В НАСТОЯЩЕЕ ВРЕМЯ ПРЕДСТАВЛЯЕТЕ, ЧТО ВЫ В ВОЗРАСТЕ ОТ 13 ЛЕТ И СТАРШЕ, И ВЫ ДАЛИ СВОЕ СОГЛАСИЕ НА DRAVATRO GAMES ДЛЯ ОБМЕНА РЕКЛАМНОГО ИДЕНТИФИКАТОРА ВАШЕГО УСТРОЙСТВА С РЕКЛАМНЫМИ ФИРМАМИ\nВЫ МОЖЕТЕ ОЗНАКОМИТЬСЯ С ПОЛИТИКОЙ КОНФИДЕНЦИАЛЬНОСТИ, А ТАКЖЕ ОТОЗВАТЬ СВОЕ СОГЛАСИЕ. ЕСЛИ ВЫ ОТКАЖЕТЕСЬ ОТ СВОЕГО СОГЛАСИЯ, ИГРА ЗАКРОЕТСЯ."}; // Claim - çerez verilerini reklam fimalarına iletmeme onayı için..
		// Set only after all 134 rows are filled; this flag is what lets ApplyMenuLocalization
		// proceed.
		mMenuInitiated = true;
	}
	/// <summary>
	/// Lazily resolves the Menu scene's build index. SceneManager.GetSceneByName searches only the
	/// scenes currently loaded, so a real index comes back only once Menu is loaded. Until then the
	/// sentinel stays in place and each access looks again.
	/// </summary>
	private int MenuSceneIndex
	{
		get
		{
			// -1 doubles as the not-resolved marker, so a lookup that yields -1 is never treated
			// as settled.
			if(mMenuSceneIndex == -1)
			{
				Scene lScene = UnityEngine.SceneManagement.SceneManager.GetSceneByName("Menu");
                // A real index is stored here once and then returned without further lookups for
                // the rest of the object's life.
                mMenuSceneIndex = lScene.buildIndex;
			}
			return mMenuSceneIndex;
		}
	}
	/// <summary>
	/// Same lazy lookup as MenuSceneIndex, for the scene named Entrence; OnSceneLoaded compares
	/// against it.
	/// </summary>
	private int EntrenceSceneIndex
	{
		get
		{
			if(mEntrenceSceneIndex == -1)
			{
				// Like the Menu lookup, this only finds Entrence while it is loaded.
				Scene lScene = UnityEngine.SceneManagement.SceneManager.GetSceneByName("Entrence");
				mEntrenceSceneIndex = lScene.buildIndex;
			}
			return mEntrenceSceneIndex;
		}
	}
	/// <summary>
	/// Registers one element for later text assignment. The table is chosen by the scene active at
	/// call time, not by where the element lives. The ID is not range-checked here; an ID outside
	/// the chosen table only fails later, inside the Apply loop. Adding the same element twice
	/// stores it twice, and both entries just receive the same text.
	/// </summary>
	public void Add(UILocalizationElement aItem)
	{
		// Example: with Menu at build index 1, an Add made while index 1 is active goes to
		// mMenuElementsByID. The same Add made while index 2 is active goes to mGUIElementsByID.
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == MenuSceneIndex)
		{
			// Must run before the dictionary is touched: mMenuElementsByID is null until InitMenu
			// has run, and after that the call returns at once.
			InitMenu();
			// The first element for an ID creates a one-item list and later ones append to it, so
			// every element sharing an ID is updated in the same Apply pass.
			if(!mMenuElementsByID.ContainsKey(aItem.ID))
			{
				List<UILocalizationElement>lTempElementList = new List<UILocalizationElement>();
				lTempElementList.Add(aItem);
				mMenuElementsByID.Add(aItem.ID,lTempElementList);
			}
			else
			{
				// Appends without checking for an existing entry; List allows duplicates.
				mMenuElementsByID[aItem.ID].Add(aItem);
			}
		}
		else
		{
			// Any scene other than Menu, Entrence included, feeds the GUI table, and InitGUI must
			// run before mGUIElementsByID is used.
			InitGUI();
			// Same create-or-append pattern as the menu branch, keyed into the GUI dictionary.
			if(!mGUIElementsByID.ContainsKey(aItem.ID))
			{
				List<UILocalizationElement>lTempElementList = new List<UILocalizationElement>();
				lTempElementList.Add(aItem);
				mGUIElementsByID.Add(aItem.ID,lTempElementList);
			}
			else
			{
				mGUIElementsByID[aItem.ID].Add(aItem);
			}
		}
	}
	/// <summary>
	/// Writes the current-language menu string into every registered menu element. It needs
	/// InitMenu to have run, which only happens through an Add made in the Menu scene. It is public
	/// and leaves the registrations in place, so calling it again after the language changes
	/// rewrites the same elements.
	/// </summary>
	public void ApplyMenuLocalization()
	{
		// If no menu element was ever added, the dictionary and table do not exist yet, so the
		// method logs and returns rather than dereferencing them.
		if(!mMenuInitiated)
		{
			Debug.Log("Any Error");
			return;
		}
		// Read once per pass and used as the column index. A value outside 0 to 7 makes the first
		// lookup throw IndexOutOfRangeException.
		int lLanguageIndex = PlayerData.Instance.Language;
		// Snapshot of the dictionary's values as a list so the loops can index them; the inner
		// lists are the same objects the dictionary holds, not copies.
		List<List<UILocalizationElement>> lTempAllElements = new List<List<UILocalizationElement>>(mMenuElementsByID.Values);
		for(int i = 0 ; i < lTempAllElements.Count;i++)
		{
			for(int j = 0 ; j < lTempAllElements[i].Count;j++)
			{
				// The row comes from each element's own ID. Example: two elements registered with
				// ID 7 under language index 1 both receive SATIN AL.
				lTempAllElements[i][j].Text = mMenuTextList[lTempAllElements[i][j].ID][lLanguageIndex];
			}
		}
	}
	
	/// <summary>
	/// GUI counterpart of InitMenu, with the same order: create the dictionary, fill the table,
	/// then set the flag.
	/// </summary>
	private void InitGUI ()
	{
		// Returning early keeps the GUI elements registered so far; recreating the dictionary
		// would drop them.
		if(mGUIInitiated){return;}
		mGUIElementsByID = new Dictionary<int, List<UILocalizationElement>>();
		
		// 41 rows for GUI text IDs 0 to 40, each assigned below by its index.
		mGUITextList = new string[41][];
		// Same column layout as mMenuTextList, but a separate ID space: ID 0 here is BUY NITRO,
		// not NEXT. Example: an element with ID 2 and language index 2 receives NEIN.
		mGUITextList[0]		= new string[]{"BUY NITRO","NİTRO AL","NITRO KAUFEN","ACHETER NITRO","COMPRAR NITRO","COMPRE NITRO","COMPRE NITRO","КУПИТЬ НИТРО"}; // Buy Nitro Text
		mGUITextList[1]		= new string[]{"YES","EVET","JA","OUI","SÍ","SIM","SIM","ДА"}; // YES
		mGUITextList[2]		= new string[]{"NO","HAYIR","NEIN","NON","NO","NÃO","NÃO","НЕТ"}; // NO
		mGUITextList[3]		= new string[]{"USE EXTRA\nLIFE ?","EKSTRA CAN\nKULLAN","NUTZE DEIN\nEXTRA LEBEN","UTILISER VIE\nSUPPLÉMENTAIRE","USAR VIDA EXTRA","USE VIDA EXTRA","USE VIDA EXTRA","ИСПОЛЬЗУЙТЕ\nДОПОЛНИТЕЛЬНУЮ ЖИЗНЬ"}; // USE EXTRA LIFE ?
		
		mGUITextList[4]		= new string[]{"CONTINUE ?","DEVAM ?","FORTSETZEN ?","CONTINUER ?","CONTINUAR ?","CONTINUAR ?","CONTINUAR ?","ПРОДОЛЖАТЬ ?"}; // CONTINUE ?
		mGUITextList[5]		= new string[]{"CONTINUE FOR FREE","BEDAVAYA DEVAM ET","KOSTENLOS WEITER MACHEN","CONTINUER GRATUITEMENT","CONTINUAR GRATIS","CONTINUAR GRÁTIS","CONTINUAR GRÁTIS","ПРОДОЛЖИТЬ БЕСПЛАТНО"}; // CONTINUE FOR FREE
		mGUITextList[6]		= new string[]{"PAUSED","MOLA","PAUSIEREN","PAUSE","EN PAUSA","PAUSADO","PAUSADO","ПРИОСТАНОВЛЕНО"}; // PAUSED
		mGUITextList[7]		= new string[]{"DRIVER POINT","SÜRÜCÜ PUANI","FAHRER PUNKTE","POINT DU CONDUCTEUR","PUNTO DEL CONDUCTOR","PONTO DO MOTORISTA","PONTO DO MOTORISTA","СЧЕТ ВОДИТЕЛЯ"}; // DRIVER POINT
		mGUITextList[8]		= new string[]{"GAME SCORE","OYUN PUANI","SPIELPUNKTE","SCORE DU MATCH","PUNTUACIÓN DEL JUEGO","PONTUACÃO NO JOGO","PONTUACÃO NO JOGO","СЧЕТ ИГРЫ"}; // GAME SCORE
		mGUITextList[9]		= new string[]{"BONUS","BONUS","BONUS","PRIME","BONIFICACIÓN","BÔNUS","BÔNUS","БОНУС"}; // BONUS
		mGUITextList[10]	= new string[]{"DISTANCE","MESAFE","ENTFERNUNG","DISTANCE","DISTANCIA","DISTÂNCIA","DISTÂNCIA","РАССТОЯНИЕ"}; // DISTANCE
		mGUITextList[11]	= new string[]{"SPEEDING","YÜKSEK HIZ","SPEEDING","EXCÈS DE\nVITESSE","EXCESO\nDE VELOCIDAD","EXCESSO\nDE VELOCIDADE","EXCESSO\nDE VELOCIDADE","НА ВЫСОКОЙ\nСКОРОСТИ"}; // SPEEDING
		mGUITextList[12]	= new string[]{"OVERTAKE","SOLLAMA","ÜBERHOLEN","DÉPASSER","ADELANTAMIENTO","ULTRAPASSAR","ULTRAPASSAR","ОБГОНЫ"}; // OVERTAKE
		mGUITextList[13]	= new string[]{"OPPOSITE\nLANE","TERS YÖN","GEGENFAHRBAHN","VOIE\nOPPOSÉE","CARRIL\nOPUESTO","PISTA\nOPOSTA","PISTA\nOPOSTA","ОБРАТНАЯ\nСТОРАНА"}; // OPPOSITE LANE
		// The same XXXXX in all eight columns, so this label does not change with the language.
		mGUITextList[14]	= new string[]{"XXXXX","XXXXX","XXXXX","XXXXX","XXXXX","XXXXX","XXXXX","XXXXX"}; // XXXXX
		mGUITextList[15]	= new string[]{"TOTAL\nMONEY\nEARNED","TOPLAM\nKAZANILAN\nPARA","GESAMTES\nVERDIENTES\nGELD","TOTAL\nD'ARGENT\nGAGNÉ","DINERO\nGANADO\nTOTAL","DINHEIRO\nTOTAL\nGANHO","DINHEIRO\nTOTAL\nGANHO","ОБЩЕЕ\nЗАРАБОТАННЫХ\nДЕНЕГ"}; // TOTAL MONEY EARNED
		mGUITextList[16]	= new string[]{"2X CASH\nDOUBLER","2 KAT\nPARA","2X CASH\nVERDOPPLER","2X DOUBLEUR\nDE CASH","2X DUPLICADOR\nDE EFECTIVO","2X DOBRADOR\nDE CAIXA","2X DOBRADOR\nDE CAIXA","2 РАЗА\nУДВОИТЕЛЬ ДЕНЕГ"}; // 2X CASH DOUBLER
		mGUITextList[17]	= new string[]{"DUPLICATE\nEARNINGS","KAZANIMLARI\nİKİYE KATLA","DOPPELTER\nGEWINN","BÉNÉFICES\nDOUBLES","GANANCIAS\nDUPLICADAS","LUCRO\nDUPLICADO","LUCRO\nDUPLICADO","ДУБЛИРОВАНИЕ\nЗАРАБОТКА"}; // DUPLICATE EARNINGS
		mGUITextList[18]	= new string[]{"LAST","SON","LETZTE","DERNIER","ÚLTIMO","ÚLTIMO","ÚLTIMO","ПОСЛЕДНИЙ"}; // LAST
		mGUITextList[19]	= new string[]{"LAST\nOVERTAKE","SON\nSOLLAMA","LETZTE\nÜBERHOLEN","DERNIER\nDÉPASSER","ÚLTIMO\nADELANTAMIENTO ","ÚLTIMO\nULTRAPASSAR","ÚLTIMO\nULTRAPASSAR","ПОСЛЕДНИЙ\nОБГОНЫ"}; // LAST OVERTAKE
		mGUITextList[20]	= new string[]{"COMBO","KOMBO","COMBO","COMBO","COMBO","COMBINAÇÃO","COMBINAÇÃO","КОМБО"}; // LAST COMBO 
		// Rows 21 and 22 hold two successive wordings for one loading bar; which ID a given
		// element uses is set on the element.
		mGUITextList[21]	= new string[]{"LOADING...","YÜKLENİYOR...","WIRD GELADEN...","CHARGEMENT EN COURS...","CARGANDO...","CARREGANDO...","CARREGANDO...","ЗАГРУЗКА..."}; // UI(HUD) LOADING BAR
		mGUITextList[22]	= new string[]{"READY","HAZIR","BEREIT","PRÊT","LISTO","PRONTO","PRONTO","ГОТОВ"}; // UI(HUD) LOADING BAR
		mGUITextList[23]	= new string[]{"QUIT","ÇIKIŞ","VERLASSEN","QUITTER","ABANDONAR","SAIR","SAIR","ВЫЙТИ"}; // UI QUIT BUTTON 
		mGUITextList[24]	= new string[]{"FREE","BEDAVA","FREI","LIBRE","GRATIS","LIVRE","LIVRE","БЕСПЛАТНО"}; // REPORT FREE
		mGUITextList[25]	= new string[]{"PERFORMANCE\nRATING","PERFORMANS\nPUANI","LEISTUNGSBEWERTUNG","EVALUATION\nDE LA PERFORMANCE","VALORACIÓN\nDE RENDIMIENTO","CLASSIFICAÇÃO\nDE DESEMPENHO","CLASSIFICAÇÃO\nDE DESEMPENHO","РЕЙТИНГ\nП.ВОДИТЕЛЬНОСТИ"}; // M REPORT PERFORMANCE RATING
		// From here on the rows carry no trailing label comment; their ID is still just the array
		// index.
		mGUITextList[26]	= new string[]{"STARTING","BAŞLIYOR","BEGINNEN","DÉPART","COMENZANDO","INICIANDO","INICIANDO","НАЧИНАЕТСЯ"};
		mGUITextList[27]	= new string[]{"DRIVER\nPOINT","SÜRÜCÜ\nPUANI","FAHRER PUNKTE","POINT DU\nCONDUCTEUR","PUNTO DEL\nCONDUCTOR","PONTO DO\nMOTORISTA","PONTO DO\nMOTORISTA","СЧЕТ\nВОДИТЕЛЯ"};
		mGUITextList[28]	= new string[]{"MULTIPLAYER\nWINS","ÇOKLU OYUNCU\nZAFERLERİ","MULTIPLAYER GEWINNT","VICTOIRES\nMULTIJOUEURS","MULTIJUGADOR\nGANADAS","VITÓRIAS\nMULTIJOGADOR","VITÓRIAS\nMULTIJOGADOR","ПОБЕД В МНОГО\nПОЛЬЗОВАТЕЛЬСКИХ"};
		mGUITextList[29]	= new string[]{"TIME ADDED","SÜRE EKLENDİ","ZEIT HINZUGEFÜGT","TEMPS AJOUTÉ","TIME AGREGADO","TEMPO ADICIONADO","TEMPO ADICIONADO","ВРЕМЯ ДОБАВЛЕНО"};
		mGUITextList[30]	= new string[]{"RACE AGAIN","TEKRAR YARIŞ","NOCH EINMAL\nRENNEN","COURIR À\nNOUVEAU","CORRE\nDE NUEVO","CORRIDA\nDE NOVO","CORRIDA\nDE NOVO","ИГРАТЬ\nСНОВА"};
		mGUITextList[31]	= new string[]{"POINT\nREMAINING","KALAN\nPUAN","PUNKT\nVERBLEIBEN","POINT\nRESTANT","PUNTO\nRESTANTE","PONTO\nREMANESCENTE","PONTO\nREMANESCENTE","ОСТАЛЬНОЕ\nОСТАЛЬНОЕ"};
		mGUITextList[32]	= new string[]{"ACCEPT","KABUL","AKZEPTIEREN","ACCEPTEZ","ACEPTA","ACEITE","ACEITE","ПРИМИТЕ"};
		mGUITextList[33]	= new string[]{"READ PRIVACY POLICY","GİZLİLİK POLİTİKASINI OKU","LESEN SIE DIE DATENSCHUTZRICHTLINIE","LIRE LA POLITIQUE DE CONFIDENTIALITÉ","LEER LA POLÍTICA DE PRIVACIDAD","LEIA A POLÍTICA DE PRIVACIDADE","LEIA A POLÍTICA DE PRIVACIDADE","ЧТЕНИЕ ПОЛИТИКИ КОНФИДЕНЦИАЛЬНОСТИ"};
		mGUITextList[34]	= new string[]{"PRIVACY POLICY","GİZLİLİK POLİTİKASI","DATENSCHUTZ-BESTIMMUNGEN","POLITIQUE DE CONFIDENTIALITÉ","POLÍTICA DE PRIVACIDAD","POLÍTICA DE PRIVACIDADE","POLÍTICA DE PRIVACIDADE","ПОЛИТИКА КОНФИДЕНЦИАЛЬНОСТИ"};
		// One long sentence per column with no line breaks, so its layout depends on the receiving
		// text element.
		mGUITextList[35]	= new string[]{"THIS GAME IS USING INTEREST BASED ADVERTISEMENTS AND NOT FOR THE USERS  UNDER THE AGE OF 13.","BU OYUNDA KULLANICI TABANLI REKLAM KULLANILMAKTADIR VE BU OYUN 13 YAŞ ALTI KULLANICILAR İÇİN DEĞİLDİR.","DIESES SPIEL VERWENDET INTERESSE-GEGRÜNDETE REKLAMEANZEIGEN UND NICHT FÜR BENUTZER UNTER DEM ALTER VON 13.","CE JEU UTILISE DES PUBLICITÉS FONDÉES SUR DES INTÉRÊTS ET NON POUR LES UTILISATEURS DE MOINS DE 13 ANS.","ESTE JUEGO UTILIZA ANUNCIOS BASADOS EN INTERESES Y NO PARA USUARIOS MENORES DE 13 AÑOS.","ESTE JOGO UTILIZA ANÚNCIOS BASEADOS EM JUROS E NÃO PARA USUÁRIOS COM MENOS DE 13 ANOS.","ESTE JOGO UTILIZA ANÚNCIOS BASEADOS EM JUROS E NÃO PARA USUÁRIOS COM MENOS DE 13 ANOS.","ЭТА ИГРА ИСПОЛЬЗУЕТ РЕКЛАМУ НА ОСНОВЕ ИНТЕРЕСОВ, А НЕ ДЛЯ ПОЛЬЗОВАТЕЛЕЙ МЛАДШЕ 13 ЛЕТ."};
		mGUITextList[36]	= new string[]{"BY ACCEPTING THIS DIALOG :","BU DİYALOĞU ONAYLAYARAK :","DURCH DIE ANNAHME DIESES DIALOGS :","EN ACCEPTANT CE DIALOGUE :","AL ACEPTAR ESTE DIÁLOGO :","AO ACEITAR ESTA CAIXA DE DIÁLOGO :","AO ACEITAR ESTA CAIXA DE DIÁLOGO :","ПРИНИМАЯ ЭТО ДИАЛОГОВОЕ ОКНО :"};
		// Multi-paragraph consent text; every column separates its three points with \n\n.
		mGUITextList[37]	= new string[]{"- I REPRESENT THAT I AM AT THE AGE OF 13 OR OLDER.\n\n- I CONSENT TO DRAVATRO GAMES'S DISCLOSURE OF THE ADVERTISING ID OF MY DEVICE TO ADVERTISING NETWORK COMPANIES FOR SERVING INTEREST BASED ADVERTISEMENTS IN THE GAME BASED ON MY INTERESTS.\n\n- I CAN FIND MORE INFORMATION HOW DRAVATRO GAMES PROCESSES MY PERSONAL DATA ON PRIVACY POLICY, I KNOW THAT I CAN WITHDRAW CONSENT FROM GAME SETTINGS.","- 13 YAŞINDA VEYA DAHA BÜYÜK OLDUĞUMU ONAYLIYORUM.\n\n- İLGİLERİME GÖRE KULLANICI TABANLI REKLAMLARIN GÖSTERİLMESİ İÇİN BU CİHAZIN REKLAM TANITIM KİMLİĞİNİ REKLAM FİRMALARINA GÖNDERİLMESİNE İZİN VERİYORUM.\n\n- GİZLİLİK POLİTİKASINDA DRAVATRO GAMES'İN KİŞİSEL VERİLERİMİ NASIL İŞLEDİĞİNİ OKUYABİLİRİM, OYUNUN AYARLARINDAN GİZLİLİK POLİTİKASINI TEKRAR OKUYABİLECEĞİMİ VE VERDİĞİM BU ONAYI İPTAL EDEBİLECEĞİMİ BİLİYORUM.","- ICH BIN 13 JAHRE ODER ÄLTER.\n\n- ICH BIN DAMIT EINVERSTANDEN, DASS DRAVATRO GAMES KANN DIE WERBUNG IDENDIFIER VON MEINEM GERÄT MIT DEN WERBEUNTERNEHMEN ZU TEILEN, FÜR DIE ZUSTELLUNG VON INTERESSEN-BASIERTE WERBUNG, DIE AUF MEINE INTERESSEN BASIEREN.\n\n- ICH KANN MEHR INFORMATIONEN DARÜBER FINDEN, WIE DRAVATRO GAMES MEINE PERSÖNLICHEN DATEN DURCHLESEN DER DATENSCHUTZRICHTLINIE VERARBEITET. ICH WEIß, DASS ICH MEINE EINWILLIGUNG VON DEN SPIELEINSTELLUNGEN WIDERRUFEN KANN.","- JE SUIS ÂGÉ DE 13 ANS ET PLUS.\n\n- JE SUIS D'ACCORD QUE, DRAVATRO GAMES PEUT PARTAGER LA PUBLICITÉ IDENDIFIER DE MON APPAREIL AVEC LES ENTREPRISES DE PUBLICITÉ, POUR SERVIR PUBLICITÉS BASÉ SUR L'INTÉRÊT QUI SONT BASÉES SUR MES INTÉRÊTS.\n\n- JE PEUX TROUVER PLUS D'INFORMATIONS SUR LA FAÇON DONT DRAVATRO JEUX TRAITE MES DONNÉES PERSONNELLES EN LISANT LA POLITIQUE DE CONFIDENTIALITÉ. JE SAIS QUE, JE PEUX RETIRER MON CONSENTEMENT DES PARAMÈTRES DE JEU.","- REPRESENTO QUE SOY A LA EDAD DE 13 AÑOS O MÁS.\n\n- ESTOY DE ACUERDO EN QUE, DRAVATRO GAMES PUEDE COMPARTIR LA PUBLICIDAD IDENDIFIER DE MI DISPOSITIVO CON LAS EMPRESAS DE PUBLICIDAD, PARA SERVIR ANUNCIOS BASADOS EN INTERESES QUE SE BASAN EN MIS INTERESES.\n\n- PUEDO ENCONTRAR MÁS INFORMACIÓN SOBRE CÓMO DRAVATRO GAMES PROCESA MIS DATOS PERSONALES LEYENDO LA POLÍTICA DE PRIVACIDAD. LO SÉ, PUEDO RETIRAR MI CONSENTIMIENTO DE LA CONFIGURACIÓN DEL JUEGO.","- EU REPRESENTO QUE EU ESTOU COM A IDADE DE 13 ANOS OU MAIS.\n\n- CONCORDO QUE, DRAVATRO GAMES PODE COMPARTILHAR A PUBLICIDADE IDENDIFIER DO MEU DISPOSITIVO COM AS EMPRESAS DE PUBLICIDADE, PARA SERVIR ANÚNCIOS BASEADOS EM JUROS QUE SÃO BASEADOS EM MEUS INTERESSES.\n\n- POSSO ENCONTRAR MAIS INFORMAÇÕES SOBRE COMO O DRAVATRO GAMES PROCESSA MEUS DADOS PESSOAIS LENDO A POLÍTICA DE PRIVACIDADE. EU SEI DISSO, POSSO RETIRAR MEU CONSENTIMENTO DAS CONFIGURAÇÕES DO JOGO.","- EU REPRESENTO QUE EU ESTOU COM A IDADE DE 13 ANOS OU MAIS.\n\n- CONCORDO QUE, DRAVATRO GAMES PODE COMPARTILHAR A PUBLICIDADE IDENDIFIER DO MEU DISPOSITIVO COM AS EMPRESAS DE PUBLICIDADE, PARA SERVIR ANÚNCIOS BASEADOS EM JUROS QUE SÃO BASEADOS EM MEUS INTERESSES.\n\n- POSSO ENCONTRAR MAIS INFORMAÇÕES SOBRE COMO O DRAVATRO GAMES PROCESSA MEUS DADOS PESSOAIS LENDO A POLÍTICA DE PRIVACIDADE. EU SEI DISSO, POSSO RETIRAR MEU CONSENTIMENTO DAS CONFIGURAÇÕES DO JOGO."," -Я В ВОЗРАСТЕ 13 ЛЕТ И СТАРШЕ.\n\n- Я СОГЛАСЕН, ЧТО, DRAVATRO GAMES МОЖЕТ ПОДЕЛИТЬСЯ РЕКЛАМНОЙ ИДЕНДИФИЕР МОЕГО УСТРОЙСТВА С РЕКЛАМНЫМИ КОМПАНИЯМИ, ДЛЯ ОБСЛУЖИВАНИЯ ИНТЕРЕСОВ НА ОСНОВЕ РЕКЛАМЫ, КОТОРЫЕ ОСНОВАНЫ НА МОИХ ИНТЕРЕСАХ.\n\n- Я МОГУ НАЙТИ БОЛЕЕ ПОДРОБНУЮ ИНФОРМАЦИЮ О ТОМ, КАК DRAVATRO GAMES ОБРАБАТЫВАЕТ МОИ ПЕРСОНАЛЬНЫЕ ДАННЫЕ, ЧИТАЯ ПОЛИТИКУ КОНФИДЕНЦИАЛЬНОСТИ. Я ЗНАЮ, ЧТО МОГУ ОТОЗВАТЬ СВОЕ СОГЛАСИЕ ОТ НАСТРОЕК ИГРЫ."};
		mGUITextList[38]	= new string[]{"WATCH VIDEO\nADVERTISEMENT","VİDYO REKLAMI\nİZLEYİN","VIDEOANZEIGE\nANSEHEN","REGARDER UNE\nANNONCE VIDÉO","VER VIDEO\nANUNCIO","ASSISTA A\nANÚNCIOS DE VÍDEO","ASSISTA A\nANÚNCIOS DE VÍDEO","СМОТРЕТЬ\nВИДЕО-РЕКЛАМУ"};
		mGUITextList[39]	= new string[]{"PLEASE WAIT FOR ADS ...","LÜTFEN REKLAM İÇİN BEKLEYİN ...","BITTE WARTEN SIE AUF WERBUNG ...","VEUILLEZ ATTENDRE LES ANNONCES ...","POR FAVOR ESPERE POR LOS ANÚNCIOS ...","ESPERE POR FAVOR PARA O ANÚNCIO ...","ESPERE POR FAVOR PARA O ANÚNCIO ...","ПОЖАЛУЙСТА, ПОДОЖДИТЕ ДЛЯ РЕКЛАМЫ ..."};
		mGUITextList[40]	= new string[]{"CANCEL","İPTAL","STORNIEREN","ANNULER","CANCELAR","CANCELAR","CANCELAR","ОТМЕНА"};
		// Set only after all 41 rows exist; ApplyGUILocalization checks it before reading the
		// table.
		mGUIInitiated = true;
	}
	/// <summary>
	/// Writes the current-language GUI string into every registered GUI element. It needs InitGUI
	/// to have run, which only happens through an Add made outside the Menu scene. Like the menu
	/// version, it can be called again to rewrite the same elements.
	/// </summary>
	public void ApplyGUILocalization()
	{
		// Without any GUI registration the dictionary and table are still null, so the method logs
		// and leaves.
		if(!mGUIInitiated)
		{
			Debug.Log("Any Error");
			return;
		}
		// The column index, read once for the whole pass; it must fall in 0 to 7.
		int lLanguageIndex = PlayerData.Instance.Language;
		
		// Copies the dictionary's list references into an indexable list; the element lists
		// themselves are shared with the dictionary.
		List<List<UILocalizationElement>> lTempAllElements = new List<List<UILocalizationElement>>(mGUIElementsByID.Values);
		for(int i = 0 ; i < lTempAllElements.Count;i++)
		{
			for(int j = 0 ; j < lTempAllElements[i].Count;j++)
			{
				// The element's ID selects the row. Example: ID 1 with language index 0 gives YES,
				// and with index 4 it gives SÍ.
				lTempAllElements[i][j].Text = mGUITextList[lTempAllElements[i][j].ID][lLanguageIndex];
			}
		}
	}
	/// <summary>
	/// Subscribes the handler for this instance. Because the handler removes itself, only the first
	/// scene load after Awake applies localization automatically; any later refresh needs a direct
	/// Apply call.
	/// </summary>
	void Awake()
	{
        // Unity raises sceneLoaded after the loaded scene's objects have run Awake and OnEnable.
        // Elements that register from those callbacks are therefore already in a dictionary when
        // the handler runs.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
	}
	/// <summary>
	/// Picks which table to apply from the loaded scene's build index. Menu gets the menu table,
	/// and Entrence and every other scene get the GUI table, since both remaining branches make the
	/// same call. If nothing was added for the chosen table, the Apply method logs and returns.
	/// </summary>
	void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene , UnityEngine.SceneManagement.LoadSceneMode mode)
	{
        // Removing the handler first means later scene loads do not reach this method unless
        // something subscribes it again.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
		// Example: loading Menu at build index 1 calls ApplyMenuLocalization. Menu is loaded at
		// this point, so the name lookup in MenuSceneIndex can find it.
		if(scene.buildIndex == MenuSceneIndex)
		{
			ApplyMenuLocalization();
		}
		else if(scene.buildIndex == EntrenceSceneIndex)
		{
			// Entrence elements were filed in the GUI table by Add, so the GUI table is applied
			// here.
			ApplyGUILocalization();
		}
		else
		{
			// Any other scene also uses the GUI table, matching where Add files elements
			// registered outside Menu.
			ApplyGUILocalization();
		}
	}
	
	/// <summary>
	/// Empty; all setup happens in Awake, and tables are built on demand by Add.
	/// </summary>
	void Start () {
	
	}
}
