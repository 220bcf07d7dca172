/*
 * Describes a partner application as an immutable record covering the restaurant, legal entity,
 * bank details and contact person, and checks it with FluentValidation rules built in the
 * validator's constructor. Most strings must be non-empty and at most 150 characters. Registration
 * and bank numbers must be digit-only with fixed lengths. The website and VAT rate are checked
 * only under conditions.
 */
using System;
using FluentValidation;

namespace telmeRex.Services.Models;

public record JoinPartnersModel(
    string RestaurantName,
    string Address,
    string Site,
    string Comment,
    string Inn,
    
    string LegalName,
    string HeadName,
    string HeadPosition,
    string Kpp,
    string Ogrn,
    string LegalAddress,

    string Bik,
    string BankName,
    string CorrespondentAccount,
    string SettlementAccount,
    bool WithNds,
    int NdsRate,
    
    string ContactName,
    string ContactPosition,
    string Phone,
    string Email);

public class JoinPartnersModelValidator : AbstractValidator<JoinPartnersModel>
{
    public JoinPartnersModelValidator()
    {
        // Restaurant info validation
        RuleFor(x => x.RestaurantName).NotEmpty().MaximumLength(150);
        RuleFor(x => x.Address).NotEmpty().MaximumLength(150);
        RuleFor(x => x.Comment).MaximumLength(500);
        
        // Site is optional: the regex and the URI check run only for a non-empty value, so an
        // empty Site passes.
        When(x => !string.IsNullOrEmpty(x.Site), () => {
            RuleFor(x => x.Site)
                .Matches(@"^(https?:\/\/)?(www\.)?[a-zA-Z0-9-]+(\.[a-zA-Z]{2,})+$")
                .WithMessage("Invalid website format. Valid examples: site.com, https://site.com, http://www.site.com")
                .Must(BeValidWebsite)
                .WithMessage("Website must be a valid URL format");
        });

        // Legal Entity validation
        RuleFor(x => x.Inn)
            .NotEmpty()
            .Must(x => x?.Length is 10 or 12)
            .Matches(@"^\d+$").WithMessage("INN must contain only numbers");
            
        RuleFor(x => x.Kpp)
            .NotEmpty()
            .Length(9)
            .Matches(@"^\d+$").WithMessage("KPP must contain only numbers");
            
        // OGRN accepts two lengths, 13 or 15 digits, and the null-conditional keeps Must from
        // throwing on null.
        RuleFor(x => x.Ogrn)
            .NotEmpty()
            .Must(x => x?.Length is 13 or 15)
            .Matches(@"^\d+$").WithMessage("OGRN must contain only numbers");
            
        RuleFor(x => x.LegalName).NotEmpty().MaximumLength(150);
        RuleFor(x => x.LegalAddress).NotEmpty().MaximumLength(150);
        RuleFor(x => x.HeadName).NotEmpty().MaximumLength(150);
        RuleFor(x => x.HeadPosition).NotEmpty().MaximumLength(150);
        
        // Bank info validation
        RuleFor(x => x.BankName).NotEmpty().MaximumLength(150);
        
        RuleFor(x => x.Bik)
            .NotEmpty()
            .Length(9)
            .Matches(@"^\d+$").WithMessage("Bik must contain only numbers");
            
        // Both account numbers must be exactly 20 digits, so a 20-character value containing
        // spaces still fails the digit regex.
        RuleFor(x => x.CorrespondentAccount)
            .NotEmpty()
            .Length(20)
            .Matches(@"^\d+$").WithMessage("CorrespondentAccount must contain only numbers");
            
        RuleFor(x => x.SettlementAccount)
            .NotEmpty()
            .Length(20)
            .Matches(@"^\d+$").WithMessage("SettlementAccount must contain only numbers");
            
        // NdsRate is checked only when WithNds is true; otherwise any value, including zero or
        // negative, is accepted.
        When(x => x.WithNds, () => {
            RuleFor(x => x.NdsRate).GreaterThan(0);
        });
        
        // Contact info validation
        RuleFor(x => x.ContactName).NotEmpty().MaximumLength(150);
        RuleFor(x => x.ContactPosition).NotEmpty().MaximumLength(150);
        RuleFor(x => x.Email)
            .NotEmpty()
            .MaximumLength(150)
            .Matches(@"^[\w.-]+@(?:[A-Za-z0-9](?:[A-Za-z0-9-]{0,61}[A-Za-z0-9])?\.)+[A-Za-z]{2,7}$");
        RuleFor(x => x.Phone).NotEmpty().MaximumLength(150);
    }
    
    private static bool BeValidWebsite(string url)
    {
        if (!url.StartsWith("http://") && !url.StartsWith("https://")) {
            url = "http://" + url;
        }
        return Uri.TryCreate(url, UriKind.Absolute, out var uri)
               && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
}
