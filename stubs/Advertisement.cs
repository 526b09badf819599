// Stand-in do Unity Ads: sem rede de anuncios; todo anuncio esta pronto e mostrar um escreve uma linha
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    /// <summary>
    /// Always true, unlike Unity Ads.
    /// </summary>
    public static bool IsReady(string placementId) => true;

    public static void Show(string placementId) => System.Console.WriteLine("Ad shown: " + placementId);
}
