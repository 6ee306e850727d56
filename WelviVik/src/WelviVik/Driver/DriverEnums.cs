/*
 * The explicit numbers fix each member's integer value for the driver.
 */
namespace WelviVik.Driver
{
	public enum EncoderType_t
	{
		Contact = 0,
		Contactless = 1
	}
	
	public enum IpmCapability_t
	{
		Allowed = 0,
		NotAllowed = 1,
		WithLicense = 2
	}
}
