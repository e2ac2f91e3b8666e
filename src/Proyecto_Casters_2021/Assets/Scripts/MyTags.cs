/*
 * Shared string constants for GameObject tags and for the values stored as a player's held item,
 * so every script compares against the same literals.
 */
using UnityEngine;

public static class MyTags
{
    /// <summary>
    /// Shape tags written to a player's held item when a piece is crafted at the table. One set
    /// serves both wood and rock.
    /// </summary>
    public static string PARED_NORMAL = "ParedNormal";
    public static string PARED_CON_PUERTA = "ParedPuerta";
    public static string PARED_CON_VENTANA = "ParedVentana";
    public static string TECHO_IZQUIERDA = "TechoIzquierda";
    public static string TECHO_CENTRO = "TechoCentro";
    public static string TECHO_DERECHA = "TechoDerecha";

    public static string MESA_TRABAJO = "MesaTrabajo";

    /// <summary>
    /// Raw-material values held before crafting. MATERIAL_MADERA and WOOD_GRAB hold the same
    /// string, so comparisons against either one match.
    /// </summary>
    public static string MATERIAL_MADERA = "WoodGrab";
    public static string MATERIAL_ROCA = "Rock";

    public static string MATERIAL_CONSTRUCCION_MADERA = "MaterialMadera";
    public static string MATERIAL_CONSTRUCCION_ROCA = "MaterialPiedra";

    public static string RIVER_TAG = "River";
    public static string ASERRADERO_TAG = "Aserradero";
    
    public static string WOOD_GRAB = "WoodGrab";

    /// <summary>
    /// Tags that other scripts use to tell the two players apart, for example in trigger checks.
    /// </summary>
    public static string PLAYER_1_TAG = "Player";
    public static string PLAYER_2_TAG = "Player2";

    public static string LADDER_TAG = "Ladder";
    public static string FLOOR_TAG = "Floor";

    public static string DEATH_TAG = "DeathCollision";

    public static string CASTOR_PLATFORM_TAG = "CastorPlatform";
}
