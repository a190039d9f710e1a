/*
 * Portuguese display strings for note names, difficulties and menu labels; DifficultyIndicator
 * indexes Difficulties.Labels by difficulty number, so it needs one entry per level.
 */
using UnityEngine;

// Lists used to show user's vocabulary
public class NoteNames
{
	public static readonly string[] Names = {"Dó", "Ré", "Mi",  "Fá",  "Sol", "Lá",   "Si"};
}

public class Difficulties
{
	public static readonly string[] Labels = {"Elementar", "Fácil" ,  "Médio", "Difícil"};
}

public class Labels
{
	public static readonly string[] Mode = {"Maior ou Menor", "3 Menores", "Modos Gregos", "Especiais"};
	public static readonly string[] Type = {"Ascendentes e Descendentes", "Ascendentes", "Descendentes"};
	public static readonly string[] Training = {"Visual", "Auditivo"};
}
