// Stands in for the DOTween plugin's namespace: the scripts import it but call nothing of it.
namespace DG.Tweening { }
