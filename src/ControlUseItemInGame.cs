/*
 * Runs one in-game button for either a consumable item or a vehicle. setupItem or setupVehicle
 * picks the sprite, reads the owned count from ControlItem or ControlVehicles and shows it as
 * "xN". useItem or useVehicle then spends one, writes the lowered count back and hands the effect
 * to the player or to ControlCreate. Item use is throttled by a cooldown counted down in
 * FixedUpdate. useVehicle works only while isVehicleNotUse is true and clears it on use.
 */
using UnityEngine;

public class ControlUseItemInGame : MonoBehaviour
{
    public const int MauNho = 1;

    public const int MauTo = 2;

    public const int AttackNho = 3;

    public const int AttackTo = 4;

    public const int GiayNho = 5;

    public const int GiayTo = 6;

    public const int KhienNho = 7;

    public const int KhienTo = 8;

    public const int boomNho = 9;

    public const int boomTo = 10;

    /// <summary>
    /// These four are sprite ids for setupVehicle, not item ids. They only share values with the
    /// item constants above (CarPolice and GiayTo are both 6) and are never compared with them.
    /// </summary>
    public const int CarPolice = 6;

    public const int Monster1 = 8;

    public const int Monster2 = 2;

    public const int Vehicle1 = 3;

    private static int maxItem = 10;

    /// <summary>
    /// Sprite ids chosen by setupItem. idMauTo is left at 0, so MauTo shows sprite 0.
    /// </summary>
    private int idMauNho = 1;

    private int idMauTo;

    private int idAttackNho = 11;

    private int idAttackTo = 7;

    private int idGiayNho = 5;

    private int idGiayTo = 10;

    private int idKhienNho = 4;

    private int idKhienTo = 9;

    private int idBomNho = 83;

    private int idBomTo = 82;

    public tk2dSprite spriteTk;

    public int soLuongItem;

    public tk2dTextMesh text;

    private int idItem;

    /// <summary>
    /// Cooldown in seconds between item uses; useItem copies it into countTimeCho.
    /// </summary>
    public float thoiGianCho = 2f;

    private float countTimeCho;

    private bool isTimeCho;

    public bool isVehicleNotUse = true;

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        updateTimeCho();
    }

    public void setupItem(int idItem)
    {
        switch (idItem)
        {
            case MauNho:
                spriteTk.SetSprite(idMauNho);
                break;
            case MauTo:
                spriteTk.SetSprite(idMauTo);
                break;
            case AttackNho:
                spriteTk.SetSprite(idAttackNho);
                break;
            case AttackTo:
                spriteTk.SetSprite(idAttackTo);
                break;
            case GiayNho:
                spriteTk.SetSprite(idGiayNho);
                break;
            case GiayTo:
                spriteTk.SetSprite(idGiayTo);
                break;
            case KhienNho:
                spriteTk.SetSprite(idKhienNho);
                break;
            case KhienTo:
                spriteTk.SetSprite(idKhienTo);
                break;
            case boomNho:
                spriteTk.SetSprite(idBomNho);
                break;
            case boomTo:
                spriteTk.SetSprite(idBomTo);
                break;
            default:
                spriteTk.SetSprite(idMauNho);
                break;
        }

        int haveItem = ControlItem.getHaveItem(idItem);
        // On map index 0 the boomNho count is forced to 2 whatever is saved. useItem also skips
        // the saved-count update on that map, so those uses cost nothing.
        if (CreateMapDuoiDat.indexMap1 == 0 && idItem == boomNho)
        {
            haveItem = 2;
        }

        this.idItem = idItem;
        // The button offers at most maxItem uses. Owning 15 shows x10, and each use still lowers
        // the saved count, leaving 5 after all ten.
        if (haveItem > maxItem)
        {
            soLuongItem = maxItem;
        }
        else
        {
            soLuongItem = haveItem;
        }

        text.text = "x" + soLuongItem;
    }

    public void setupVehicle(int idVehicle)
    {
        switch (idVehicle)
        {
            case 1:
                spriteTk.SetSprite(Vehicle1);
                break;
            case 2:
                spriteTk.SetSprite(CarPolice);
                break;
            case 3:
                spriteTk.SetSprite(Monster1);
                break;
            case 4:
                spriteTk.SetSprite(Monster2);
                break;
            default:
                spriteTk.SetSprite(CarPolice);
                break;
        }

        int numVer = ControlVehicles.getNumVer(idVehicle);
        idItem = idVehicle;
        soLuongItem = numVer;
        text.text = "x" + soLuongItem;
    }

    public void useItem()
    {
        // Use is blocked while the player has isNguoiMayBanXa or isNguoiMayDanhGan set, during the
        // cooldown, or when nothing is left. Each accepted use restarts the cooldown from
        // thoiGianCho.
        if (!ControlCreate.player.GetComponent<ControlPlayer>().isNguoiMayBanXa && !ControlCreate.player.GetComponent<ControlPlayer>().isNguoiMayDanhGan && !isTimeCho && soLuongItem > 0)
        {
            countTimeCho = thoiGianCho;
            isTimeCho = true;
            soLuongItem--;
            if (CreateMapDuoiDat.indexMap1 != 0)
            {
                ControlItem.setHaveItem(idItem, ControlItem.getHaveItem(idItem) - 1);
            }

            text.text = "x" + soLuongItem;
            ControlCreate.player.GetComponent<ControlPlayer>().useItemInGame(idItem);
            if (soLuongItem <= 0)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    public void useVehicle()
    {
        // Blocked while the player's state is BLOCK. Unlike items, the saved vehicle count is
        // decremented on every use, with no map exception and no cap.
        if (isVehicleNotUse && ControlCreate.player.GetComponent<ControlPlayer>().type_state != ControlPlayer.TYPE_STATE.BLOCK && soLuongItem > 0)
        {
            isVehicleNotUse = false;
            soLuongItem--;
            ControlVehicles.setNumVer(idItem, ControlVehicles.getNumVer(idItem) - 1);
            text.text = "x" + soLuongItem;
            ControlCreate.Instance.useVehicle();
        }
    }

    private void updateTimeCho()
    {
        // Time.deltaTime inside FixedUpdate returns the fixed step, so with a 0.02 s step the
        // default 2 s cooldown takes about 100 ticks. The flag clears on the tick after the count
        // drops to zero or below.
        if (isTimeCho)
        {
            if (countTimeCho > 0f)
            {
                countTimeCho -= Time.deltaTime;
            }
            else
            {
                isTimeCho = false;
            }
        }
    }
}
