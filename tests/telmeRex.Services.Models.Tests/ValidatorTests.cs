/*
 * Unit tests that check the request models' validation rules. Some models are checked through
 * validator classes, whose results list each error's property name and message. Annotated models
 * are checked through the data-annotation `Validator`, whose results are gathered by
 * `Annotations`. The helpers build fresh valid inputs that each test then breaks one field at a
 * time.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using telmeRex.Services.Models;
using telmeRex.Services.Models.Customer;
using telmeRex.Services.Models.Integration1C;
using telmeRex.Services.Models.Payments;

namespace telmeRex.Services.Models.Tests;

public class ValidatorTests
{
    private static readonly byte[] PngHeader = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

    /// <summary>
    /// Builds a fresh, fully valid application on each call, so tests can derive broken copies with
    /// `with` without affecting one another.
    /// </summary>
    private static JoinPartnersModel JoinApplication() => new(
        "Столовая", "Москва, ул. Ленина, 1", "https://site.com", null, "7701234567",
        "ООО Столовая", "Иванов И. И.", "Директор", "770101001", "1027700000001", "Москва, ул. Ленина, 1",
        "044525225", "Банк", "30101810400000000225", "40702810000000000001", true, 20,
        "Пётр", "Менеджер", "+7 900 000-00-00", "partner@site.com");

    /// <summary>
    /// `Headers` is assigned before `ContentType` because `FormFile.ContentType` writes into the
    /// header dictionary, and that dictionary is null until assigned.
    /// </summary>
    private static AvatarModel Avatar(byte[] content, string contentType) =>
        new(new FormFile(new MemoryStream(content), 0, content.Length, "file", "avatar") {
            Headers = new HeaderDictionary(), ContentType = contentType });

    private static List<ValidationResult> Annotations(object model)
    {
        var results = new List<ValidationResult>();
        // Without `validateAllProperties: true`, only `[Required]` attributes would be checked,
        // and length or format rules would go unreported.
        Validator.TryValidateObject(model, new ValidationContext(model), results, validateAllProperties: true);
        return results;
    }

    [Fact]
    public void CallMeBack_needs_a_name_and_a_well_formed_email()
    {
        var validator = new CallMeBackPartnersModelValidator();

        Assert.True(validator.Validate(new CallMeBackPartnersModel("Анна", "anna@mail.ru", "+79000000000")).IsValid);

        var result = validator.Validate(new CallMeBackPartnersModel("", "anna@mail", "+79000000000"));
        // `Assert.Equal` compares sequences in order, so this also pins Name's error ahead of
        // Email's, with exactly one error for each.
        Assert.Equal(new[] { "Name", "Email" }, result.Errors.Select(e => e.PropertyName));
    }

    [Fact]
    public void JoinPartners_accepts_a_complete_application_and_reports_each_mistake()
    {
        var validator = new JoinPartnersModelValidator();

        Assert.True(validator.Validate(JoinApplication()).IsValid);
        // An empty Site is allowed. A zero NdsRate passes here because WithNds is false, while the
        // next case keeps WithNds true and gets a NdsRate error.
        Assert.True(validator.Validate(JoinApplication() with { Site = "", WithNds = false, NdsRate = 0 }).IsValid);

        var result = validator.Validate(JoinApplication() with {
            Inn = "77012345AB", Kpp = "77010100", Site = "not a site", NdsRate = 0, Comment = new string('x', 501) });
        Assert.Contains(result.Errors, e => e.ErrorMessage == "INN must contain only numbers");
        Assert.Contains(result.Errors, e => e.PropertyName == "Kpp");
        Assert.Contains(result.Errors, e => e.ErrorMessage.StartsWith("Invalid website format"));
        Assert.Contains(result.Errors, e => e.PropertyName == "NdsRate");
        Assert.Contains(result.Errors, e => e.PropertyName == "Comment");
        // `Distinct` is used because one property may fail several rules, so this counts the
        // broken fields rather than the messages.
        Assert.Equal(5, result.Errors.Select(e => e.PropertyName).Distinct().Count());

        var missing = validator.Validate(JoinApplication() with { Inn = null, Ogrn = null });
        // Null Inn and Ogrn yield errors for those two properties only; no other rule fires on the
        // missing values.
        Assert.Equal(new[] { "Inn", "Ogrn" }, missing.Errors.Select(e => e.PropertyName).Distinct());
    }

    [Fact]
    public void Avatar_checks_the_signature_against_the_content_type_and_the_size_limit()
    {
        // The default `ImageSettings` allow at least these 8 bytes, so any failure below comes
        // from the signature check alone.
        var validator = new AvatarModelValidator(Options.Create(new ImageSettings()));

        Assert.True(validator.Validate(Avatar(PngHeader, "image/png")).IsValid);
        // The PngHeader bytes sent as image/jpeg give exactly one error, so the signature is
        // matched against the declared type, not only against any known image.
        Assert.Equal("Invalid format file", Assert.Single(validator.Validate(Avatar(PngHeader, "image/jpeg")).Errors).ErrorMessage);
        Assert.True(validator.Validate(Avatar(new byte[] { 0xFF, 0xD8, 0xFF, 0xE1, 0, 0x18, 0x45, 0x78 }, "image/jpeg")).IsValid);
        Assert.Equal("Invalid format file", Assert.Single(validator.Validate(Avatar(PngHeader, "image/gif")).Errors).ErrorMessage);
        Assert.Equal("File is empty", Assert.Single(validator.Validate(new AvatarModel(null)).Errors).ErrorMessage);

        // 8 header bytes plus 1024 zeros make 1032 bytes, more than a `MaxKbAvatarSize` of 1. The
        // signature still matches image/png, so the size message is the only error.
        var tooBig = PngHeader.Concat(new byte[1024]).ToArray();
        var limited = new AvatarModelValidator(Options.Create(new ImageSettings { MaxKbAvatarSize = 1 }));
        Assert.Equal("The file size exceeds the allowed limit", Assert.Single(limited.Validate(Avatar(tooBig, "image/png")).Errors).ErrorMessage);
    }

    [Fact]
    public void TotalOperations_needs_To_after_From_when_given()
    {
        var validator = new TotalOperationsFilterValidator();
        var from = new DateTime(2026, 12, 1);

        Assert.True(validator.Validate(new TotalOperationsFilter { From = from }).IsValid);
        Assert.True(validator.Validate(new TotalOperationsFilter { From = from, To = from.AddDays(1) }).IsValid);
        // To equal to From fails, so To must be strictly later, and leaving To unset is accepted.
        Assert.False(validator.Validate(new TotalOperationsFilter { From = from, To = from }).IsValid);
    }

    [Fact]
    public void PushToken_needs_every_field_within_its_length()
    {
        var validator = new UserPushTokenCreateModelValidator();
        var token = new UserPushTokenCreateModel { FCMToken = "token", DeviceId = "device", DeviceInfo = "Android 15" };

        Assert.True(validator.Validate(token).IsValid);

        token.FCMToken = new string('t', 257);
        token.DeviceId = "";
        token.DeviceInfo = new string('i', 512);
        // DeviceInfo at 512 characters raises no error, while FCMToken at 257 and an empty
        // DeviceId do.
        Assert.Equal(new[] { "FCMToken", "DeviceId" }, validator.Validate(token).Errors.Select(e => e.PropertyName));
    }

    [Fact]
    public void Annotated_models_report_their_own_mistakes()
    {
        Assert.Empty(Annotations(new AuthorizationModel { Username = "user" }));
        Assert.Equal("Username", Assert.Single(Annotations(new AuthorizationModel())).MemberNames.Single());

        Assert.Empty(Annotations(new Report1AccountUpdateModel { ReportId = 1, ActNumber = new string('a', 100) }));
        var report = Annotations(new Report1AccountUpdateModel { ActNumber = new string('a', 101) });
        // ReportId left at its default fails, and 101 characters exceed the ActNumber limit that
        // 100 characters met.
        Assert.Equal(new[] { "ReportId", "ActNumber" }, report.Select(r => r.MemberNames.Single()));

        Assert.Empty(Annotations(new UserPaymentOpportunityParameterModel { SumDateTimeUtc = "2026-12-14T09:30:00Z" }));
        // Only a string in the first case's format passes, so this day-first form gives exactly
        // one error.
        Assert.Single(Annotations(new UserPaymentOpportunityParameterModel { SumDateTimeUtc = "14.12.2026 09:30" }));
    }
}
