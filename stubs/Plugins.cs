// Stand-ins for two plug-ins the scripts name but do not call: DG.Tweening (only a using) and
// Opsive's ItemPickup (the type of WeaponItemBO.Weapon).
namespace DG.Tweening
{
}

namespace Opsive.ThirdPersonController
{
	public class ItemPickup
	{
	}
}
