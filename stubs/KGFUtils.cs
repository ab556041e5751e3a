// Stand-in for the KGF utilities' settings namespace: textureAllign1 imports it and uses nothing of it.
namespace KGFUtils.Settings { }
