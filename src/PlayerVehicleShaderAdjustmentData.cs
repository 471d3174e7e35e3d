/*
 * Holds the assets for vehicle shader settings: cubemaps for day and night in city, highway and
 * desert scenes plus a garage cubemap, and glass main and alpha textures for exterior, interior
 * and garage views.
 */
using UnityEngine;

public class PlayerVehicleShaderAdjustmentData : DRAVATROSinglePrefab<PlayerVehicleShaderAdjustmentData>
{
    public Cubemap DayCityCubemap;
    public Cubemap NightCityCubemap;
    public Cubemap DayHighwayCubemap;
    public Cubemap NightHighwayCubemap;
    public Cubemap DayDesertCubemap;
    public Cubemap NightDesertCubemap;
    public Cubemap GarageCubemap;


    public Texture2D GlassMainTexExterrior;
    public Texture2D GlassAlphaTexExterrior;
    public Texture2D GlassMainTexInterrior;
    public Texture2D GlassAlphaTexInterrior;
    public Texture2D GlassMainTexGarage;
    public Texture2D GlassAlphaTexGarage;
}
