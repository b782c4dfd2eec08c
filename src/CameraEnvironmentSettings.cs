/*
 * Gives this camera its own fog, ambient light, halo, flare and skybox colours without changing
 * them for other cameras. Just before the camera renders, OnPreRender saves the current global
 * RenderSettings and skybox material values and writes this component's values in their place.
 * After it renders, OnPostRender puts the saved values back. The two callbacks share the saved
 * fields, so they work as a pair around each render of the camera.
 */
using UnityEngine;

/// <summary>
/// Makes the swap also run when the game view renders in the editor outside play mode.
/// </summary>
[ExecuteInEditMode]
public class CameraEnvironmentSettings : MonoBehaviour {

        public bool fog;
        public Color fogColor;
        public float fogDensity;
        public Color ambientLight;
        public float haloStrength;
        public float flareStrength;

        /// <summary>
        /// Values captured in OnPreRender. They are only meaningful until the matching OnPostRender
        /// writes them back.
        /// </summary>
        private bool previousFog;
        private Color previousFogColor;
        private float previousFogDensity;
        private Color previousAmbientLight;
        private float previousHaloStrength;
        private float previousFlareStrength;

		public Color sky;
		public Color ground;
		public Color horizon;
		/// <summary>
		/// Keeps the inspector slider above zero.
		/// </summary>
		[Range(0.00001f, 1.0f)]
		public float HorizonSize;

		private Color oldSkyTint;
		private Color oldGroundColor;
		private Color oldHorizonColor;
		private float oldHorizonSize;

        void OnPreRender () {

			// Every camera uses this same skybox material, so the property writes below are seen
			// by all of them until OnPostRender restores them.
			Material skyboxMaterial = RenderSettings.skybox;
			oldSkyTint       = skyboxMaterial.GetColor ("_SkyTint");
			oldGroundColor   = skyboxMaterial.GetColor ("_GroundColor");
			oldHorizonColor  = skyboxMaterial.GetColor ("_HorizonColor");
			oldHorizonSize   = skyboxMaterial.GetFloat ("_HorizonSize");
			
			skyboxMaterial.SetColor ("_SkyTint", sky);
			skyboxMaterial.SetColor ("_GroundColor", ground);
			skyboxMaterial.SetColor ("_HorizonColor", horizon);
			skyboxMaterial.SetFloat ("_HorizonSize", HorizonSize);
			
			//changing everything to our values
                previousFog = RenderSettings.fog;
                previousFogColor = RenderSettings.fogColor;
                previousFogDensity = RenderSettings.fogDensity;
                previousAmbientLight = RenderSettings.ambientLight;
                previousHaloStrength = RenderSettings.haloStrength;
                previousFlareStrength = RenderSettings.flareStrength;

                // The global values must be read above before these writes overwrite them.
                // Otherwise the restore would put back this camera's own values.
                RenderSettings.fog = fog;
                RenderSettings.fogColor = fogColor;
                RenderSettings.fogDensity = fogDensity;
                RenderSettings.ambientLight = ambientLight;
                RenderSettings.haloStrength = haloStrength;
                RenderSettings.flareStrength = flareStrength;
        }

        //swapping the settings back after rendering the camera
        void OnPostRender()
        {
            RenderSettings.fog          = previousFog;
            RenderSettings.fogColor     = previousFogColor;
            RenderSettings.fogDensity   = previousFogDensity;
            RenderSettings.ambientLight = previousAmbientLight;
            RenderSettings.haloStrength = previousHaloStrength;
            RenderSettings.flareStrength = previousFlareStrength;

			RenderSettings.skybox.SetColor ("_SkyTint", oldSkyTint);
			RenderSettings.skybox.SetColor ("_GroundColor", oldGroundColor);
			RenderSettings.skybox.SetColor ("_HorizonColor", oldHorizonColor);
			RenderSettings.skybox.SetFloat ("_HorizonSize", oldHorizonSize);
		}
}
