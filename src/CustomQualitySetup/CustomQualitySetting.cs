/*
 * Plain data holder pairing a RAM figure with quality and texture levels.
 */
namespace CustomQualitySetup
{
    public class CustomQualitySetting
    {
        public int ram;
        public int qualityLevel;
        public int overrideMasterTextureLevel;
    }
}
