/*
 * Pairs a newsletter preference name with whether one email address selects it.
 */
namespace Ixtetor.CmsKit.Public.Newsletters;

public class NewsletterPreferenceDetailsDto
{
    public string Preference { get; set; }

    public bool IsSelectedByEmailAddress { get; set; }
}
