/*
 * Represents a user account with a Rights bitmask and a salted password hash, both stored as
 * Base64 text. The permission methods wrap Rights in a BitField to test or change one feature and
 * then copy the mask back. ValidateUser checks a supplied password against the stored salt and
 * hash.
 */
using System;
using BackgroundMusicSystem.Tools;

namespace BackgroundMusicSystem.Security;

public class User {
	public int Id { get; set; }
	public string Name { get; set; }
	public ulong Rights { get; set; }
	public string Password { get; set; }
	public string PasswordSalt { get; set; }
	public bool IsValidated { get; set; }

	public bool CheckPermission(BitField.Flag feature)
	{
		var flags = new BitField(BitField.Flag.Clear) { Mask = Rights };

		return flags.AnyOn(feature);
	}

	public bool CheckPermission(int feature)
	{
		return CheckPermission(BitField.DecimalToFlag(feature));
	}

	public bool ValidateUser(string userpassword)
	{
		// When no hash is stored, SetPassword creates one and it is saved before the check.
		// Without this step, Convert.FromBase64String would receive null.
		if (Password == null)
		{
			SetPassword("");
			SaveUser.Save(this);
		}

		// The result is also kept in IsValidated, so later code can read it without checking the
		// password again.
		IsValidated = PasswordHasher.VerifyPassword(userpassword, Convert.FromBase64String(PasswordSalt), Convert.FromBase64String(Password));

		return IsValidated;
	}

	public void SetPermission(int feature, bool flag)
	{
		var perms = new BitField(BitField.Flag.Clear) { Mask = Rights };

		BitField.Flag featureFlag = BitField.DecimalToFlag(feature);

		if (flag)
		{
			perms.SetOn(featureFlag);
		}
		else
		{
			perms.SetOff(featureFlag);
		}

		Rights = perms.Mask;
	}

	public void SetPassword(string password)
	{
		// A fresh 24-byte salt is made on every call, so the same password produces a different
		// stored hash each time.
		byte[] Salt = PasswordHasher.GenerateSalt(24);
		byte[] Hash = PasswordHasher.ComputeHash(password, Salt, 10101, 24);

		PasswordSalt = Convert.ToBase64String(Salt);
		this.Password = Convert.ToBase64String(Hash);
	}
}
