/*
 * Returns fixed UI texts in the player's language. Each public method passes an eight-entry array
 * to Localized, which picks the entry at PlayerData.Language on every call, so a language change
 * shows on the next call without any reset. The four recommendation methods then fill the picked
 * template with string.Format. Nothing is cached and no state is kept between calls; each call
 * builds its array anew.
 */
using UnityEngine;

/// <summary>
/// Texts the scripts build in code rather than take from a localized element, each in the
/// player's language (PlayerData.Language).
/// </summary>
public class LocalizedStringBuilder : DRAVATROSingleManager<LocalizedStringBuilder>
{
	public string Ready()
	{
		// Every array in the class keeps one column order: English, Turkish, German, French,
		// Spanish, two identical Portuguese texts, then Russian. A text added here needs all eight
		// entries in that order, or a player with another language gets the wrong column's text.
		return Localized(new string[]{"READY","HAZIR","BEREIT","PRÊT","LISTO","PRONTO","PRONTO","ГОТОВ"});
	}

	public string Waiting()
	{
		// MenuManager.OnMultiplayerButtonClicked shows this text in the search panel while an
		// opponent is sought.
		return Localized(new string[]{"WAITING","BEKLENİYOR","WARTEN","EN ATTENTE","ESPERANDO","AGUARDANDO","AGUARDANDO","ОЖИДАНИЕ"});
	}

	public string Winner()
	{
		return Localized(new string[]{"WINNER","KAZANAN","GEWINNER","GAGNANT","GANADOR","VENCEDOR","VENCEDOR","ПОБЕДИТЕЛЬ"});
	}

	public string Loser()
	{
		return Localized(new string[]{"LOSER","KAYBEDEN","VERLIERER","PERDANT","PERDEDOR","PERDEDOR","PERDEDOR","ПРОИГРАВШИЙ"});
	}

	public string Cancelled()
	{
		return Localized(new string[]{"CANCELLED","İPTAL EDİLDİ","ABGEBROCHEN","ANNULÉ","CANCELADO","CANCELADO","CANCELADO","ОТМЕНЕНО"});
	}

	public string QuitPenalty()
	{
		return Localized(new string[]{"QUIT PENALTY","ÇIKIŞ CEZASI","STRAFE FÜRS VERLASSEN","PÉNALITÉ D'ABANDON","PENALIZACIÓN POR ABANDONO","PENALIDADE POR SAIR","PENALIDADE POR SAIR","ШТРАФ ЗА ВЫХОД"});
	}

	public string RaceWon()
	{
		return Localized(new string[]{"RACE WON","YARIŞ KAZANILDI","RENNEN GEWONNEN","COURSE GAGNÉE","CARRERA GANADA","CORRIDA VENCIDA","CORRIDA VENCIDA","ГОНКА ВЫИГРАНА"});
	}

	public string MissionCompleted()
	{
		return Localized(new string[]{"MISSION COMPLETED","GÖREV TAMAMLANDI","MISSION ERFÜLLT","MISSION ACCOMPLIE","MISIÓN CUMPLIDA","MISSÃO CUMPRIDA","MISSÃO CUMPRIDA","МИССИЯ ВЫПОЛНЕНА"});
	}

	public string HighScore()
	{
		return Localized(new string[]{"HIGH SCORE","YÜKSEK PUAN","HÖCHSTE PUNKTZAHL","SCORE ÉLEVÉ","PUNTUACIÓN ALTA","PONTUAÇÃO ALTA","PONTUAÇÃO ALTA","ВЫСОКИЙ СЧЕТ"});
	}

	public string PerformanceRatingRequierd()
	{
		// The \n splits the label into two lines. Each language places its own break, so a changed
		// translation should keep exactly one.
		return Localized(new string[]{"PERFORMANCE RATING\nREQUIRED","GEREKLİ\nPERFORMANS PUANI","ERFORDERLICHE\nLEISTUNGSBEWERTUNG","ÉVALUATION DE LA\nPERFORMANCE REQUISE","VALORACIÓN DE\nRENDIMIENTO REQUERIDA","CLASSIFICAÇÃO DE\nDESEMPENHO NECESSÁRIA","CLASSIFICAÇÃO DE\nDESEMPENHO NECESSÁRIA","ТРЕБУЕМЫЙ РЕЙТИНГ\nП.ВОДИТЕЛЬНОСТИ"});
	}

	public string SignIn()
	{
		return Localized(new string[]{"SIGN IN","GİRİŞ YAP","ANMELDEN","SE CONNECTER","INICIAR SESIÓN","ENTRAR","ENTRAR","ВОЙТИ"});
	}

	public string SignOut()
	{
		return Localized(new string[]{"SIGN OUT","ÇIKIŞ YAP","ABMELDEN","SE DÉCONNECTER","CERRAR SESIÓN","SAIR","SAIR","ВЫЙТИ"});
	}

	public string Share()
	{
		return Localized(new string[]{"SHARE","PAYLAŞ","TEILEN","PARTAGER","COMPARTIR","COMPARTILHAR","COMPARTILHAR","ПОДЕЛИТЬСЯ"});
	}

	public string TakeLookAtThis()
	{
		return Localized(new string[]{"TAKE A LOOK AT THIS!","ŞUNA BİR BAK!","SCHAU DIR DAS AN!","JETTE UN ŒIL À ÇA !","¡ECHA UN VISTAZO A ESTO!","DÊ UMA OLHADA NISSO!","DÊ UMA OLHADA NISSO!","ПОСМОТРИ НА ЭТО!"});
	}

	public string NotEnoughCash()
	{
		return Localized(new string[]{"NOT ENOUGH CASH","YETERSİZ PARA","NICHT GENUG CASH","PAS ASSEZ DE CASH","EFECTIVO INSUFICIENTE","DINHEIRO INSUFICIENTE","DINHEIRO INSUFICIENTE","НЕДОСТАТОЧНО ДЕНЕГ"});
	}

	public string NotEnoughGold()
	{
		return Localized(new string[]{"NOT ENOUGH GOLD","YETERSİZ ALTIN","NICHT GENUG GOLD","PAS ASSEZ D'OR","ORO INSUFICIENTE","OURO INSUFICIENTE","OURO INSUFICIENTE","НЕДОСТАТОЧНО ЗОЛОТА"});
	}

	/// <summary>
	/// The four recommendations below: the cash (or gold) still missing, then the store pack that
	/// covers it, by its title and price.
	/// </summary>
	public string VehicleUpgradeRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		// The placeholders let each language keep its own word order: {0} is aRemainingCost, {1}
		// aTitle and {2} aPrice, and the Turkish text names the price before the title. With
		// Language 0, the arguments (500, "CASH PACK", "0.99") give "YOU NEED 500 MORE CASH FOR
		// THIS UPGRADE." followed by a second line, "GET CASH PACK FOR 0.99".
		return string.Format(Localized(new string[]{
			"YOU NEED {0} MORE CASH FOR THIS UPGRADE.\nGET {1} FOR {2}",
			"BU GELİŞTİRME İÇİN {0} PARA DAHA GEREKLİ.\n{2} KARŞILIĞINDA {1} AL",
			"DU BRAUCHST NOCH {0} CASH FÜR DIESES UPGRADE.\nHOL DIR {1} FÜR {2}",
			"IL VOUS MANQUE {0} CASH POUR CETTE AMÉLIORATION.\nOBTENEZ {1} POUR {2}",
			"TE FALTAN {0} DE EFECTIVO PARA ESTA MEJORA.\nCONSIGUE {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE DINHEIRO PARA ESTA MELHORIA.\nOBTENHA {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE DINHEIRO PARA ESTA MELHORIA.\nOBTENHA {1} POR {2}",
			"ВАМ НУЖНО ЕЩЁ {0} ДЕНЕГ ДЛЯ ЭТОГО УЛУЧШЕНИЯ.\nПОЛУЧИТЕ {1} ЗА {2}"}), aRemainingCost, aTitle, aPrice);
	}

	public string VehiclePurchaseRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		// Takes the same arguments in the same order as VehicleUpgradeRecommend; only the purchase
		// wording differs.
		return string.Format(Localized(new string[]{
			"YOU NEED {0} MORE CASH TO BUY THIS VEHICLE.\nGET {1} FOR {2}",
			"BU ARACI ALMAK İÇİN {0} PARA DAHA GEREKLİ.\n{2} KARŞILIĞINDA {1} AL",
			"DU BRAUCHST NOCH {0} CASH FÜR DIESES FAHRZEUG.\nHOL DIR {1} FÜR {2}",
			"IL VOUS MANQUE {0} CASH POUR ACHETER CE VÉHICULE.\nOBTENEZ {1} POUR {2}",
			"TE FALTAN {0} DE EFECTIVO PARA COMPRAR ESTE VEHÍCULO.\nCONSIGUE {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE DINHEIRO PARA COMPRAR ESTE VEÍCULO.\nOBTENHA {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE DINHEIRO PARA COMPRAR ESTE VEÍCULO.\nOBTENHA {1} POR {2}",
			"ВАМ НУЖНО ЕЩЁ {0} ДЕНЕГ, ЧТОБЫ КУПИТЬ ЭТОТ АВТОМОБИЛЬ.\nПОЛУЧИТЕ {1} ЗА {2}"}), aRemainingCost, aTitle, aPrice);
	}

	public string PropertyPurchaseRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		// The texts speak of unlocking a track, with the missing amount counted in cash.
		return string.Format(Localized(new string[]{
			"YOU NEED {0} MORE CASH TO UNLOCK THIS TRACK.\nGET {1} FOR {2}",
			"BU YOLU AÇMAK İÇİN {0} PARA DAHA GEREKLİ.\n{2} KARŞILIĞINDA {1} AL",
			"DU BRAUCHST NOCH {0} CASH FÜR DIESE STRECKE.\nHOL DIR {1} FÜR {2}",
			"IL VOUS MANQUE {0} CASH POUR DÉBLOQUER CETTE PISTE.\nOBTENEZ {1} POUR {2}",
			"TE FALTAN {0} DE EFECTIVO PARA DESBLOQUEAR ESTA PISTA.\nCONSIGUE {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE DINHEIRO PARA DESBLOQUEAR ESTA PISTA.\nOBTENHA {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE DINHEIRO PARA DESBLOQUEAR ESTA PISTA.\nOBTENHA {1} POR {2}",
			"ВАМ НУЖНО ЕЩЁ {0} ДЕНЕГ, ЧТОБЫ ОТКРЫТЬ ЭТУ ТРАССУ.\nПОЛУЧИТЕ {1} ЗА {2}"}), aRemainingCost, aTitle, aPrice);
	}

	public string NitroPurchaseRecommend(int aRemainingCost, string aTitle, string aPrice)
	{
		// This is the only recommendation counted in gold, so aRemainingCost here is gold, not
		// cash, as all eight texts say.
		return string.Format(Localized(new string[]{
			"YOU NEED {0} MORE GOLD TO BUY NITRO.\nGET {1} FOR {2}",
			"NİTRO ALMAK İÇİN {0} ALTIN DAHA GEREKLİ.\n{2} KARŞILIĞINDA {1} AL",
			"DU BRAUCHST NOCH {0} GOLD FÜR NITRO.\nHOL DIR {1} FÜR {2}",
			"IL VOUS MANQUE {0} OR POUR ACHETER DU NITRO.\nOBTENEZ {1} POUR {2}",
			"TE FALTAN {0} DE ORO PARA COMPRAR NITRO.\nCONSIGUE {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE OURO PARA COMPRAR NITRO.\nOBTENHA {1} POR {2}",
			"VOCÊ PRECISA DE MAIS {0} DE OURO PARA COMPRAR NITRO.\nOBTENHA {1} POR {2}",
			"ВАМ НУЖНО ЕЩЁ {0} ЗОЛОТА, ЧТОБЫ КУПИТЬ НИТРО.\nПОЛУЧИТЕ {1} ЗА {2}"}), aRemainingCost, aTitle, aPrice);
	}

	/// <summary>
	/// One text in the player's language: aTexts holds it in the eight columns of
	/// UILocalizationManager's tables, indexed by PlayerData.Language.
	/// </summary>
	private string Localized(string[] aTexts)
	{
		// Language is read anew on each call rather than stored. A value outside 0 to 7, or an
		// array shorter than eight, throws IndexOutOfRangeException instead of falling back to the
		// first column.
		return aTexts[DRAVATROSingletone<PlayerData>.Instance.Language];
	}
}
