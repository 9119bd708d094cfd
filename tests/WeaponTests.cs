/*
 * Builds one weapon and checks that its constructor keeps each stat unchanged and works out its
 * bullet counts.
 */
using Xunit;

public class WeaponTests
{
    [Fact]
    public void ANewWeaponKeepsItsStatsAndHoldsItsReservePlusOneMagazine()
    {
        Weapon weapon = new Weapon(UserPrefs.AK47, 12.5f, 0.1f, 2, 30, 100, "Fires fast.");

        Assert.Equal(UserPrefs.AK47, weapon.name);
        Assert.Equal(12.5f, weapon.damage);
        Assert.Equal(0.1f, weapon.fireRate);
        Assert.Equal(2, weapon.reloadSpeed);
        Assert.Equal(30, weapon.ammoCapacity);
        Assert.Equal(100, weapon.totalAmmo);
        Assert.Equal("Fires fast.", weapon.weaponDescription);
        // The test expects one 30-round magazine plus the 100 reserve, giving 130 bullets.
        Assert.Equal(130, weapon.totalBullets);
        // Remaining bullets are expected to match the 100 reserve, not the 130 total.
        Assert.Equal(100, weapon.remainingBullets);
    }
}
