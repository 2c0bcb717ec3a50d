/*
 * Keeps game state in static fields, one copy for the whole program: a coin count that sets karta
 * and restarts from zero at every tenth coin, the distance duljina, and a high score loaded from
 * and saved to PlayerPrefs under "highscore".
 */
using UnityEngine;

public static class ManagerPlatformer {
	
	public const int novcicaZaKartu = 10;
	
	public static int brojacReklama;
	public static float duljina;
	public static int highscore;
	public static bool karta;
	public static bool zvuk = true;
	public static bool pokazaoIns;
	public static int novcici;
	
	public static void dajStanje () {
		highscore = PlayerPrefs.GetInt("highscore");
	}
	
	public static bool proveriHS () {
		// duljina is counted in hundreds and rounded: 1249 gives 12, which beats a high score of
		// 11.
		return Mathf.Round(duljina/100) > highscore;
	}
	
	public static void zabeleziSkor (int skor) {
		if(skor > highscore)
			updateujHS(skor);
	}
	
	public static void updateujHS (float skor) {
		highscore = (int)skor;
		PlayerPrefs.SetInt("highscore", highscore);
	}
	
	public static void dodajNovcic () {
		novcici++;
		if(novcici >= novcicaZaKartu)
		{
			novcici = 0;
			karta = true;
		}
	}
	
	public static bool dajStanjeKarte () {
		return karta;
	}
	
	public static void ugasiSpeed () {
		karta = false;
	}
}
