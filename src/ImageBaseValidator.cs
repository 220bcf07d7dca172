/*
 * Validates an uploaded form file as an image through three rules: length above four bytes, length
 * within a kilobyte cap passed to the constructor, and leading bytes matching a signature listed
 * for the file's declared content type.
 */
using Microsoft.AspNetCore.Http;

using FluentValidation;

namespace telmeRex.Services.Models
{
    public class ImageBaseValidator : AbstractValidator<IFormFile>
    {
        /// <summary>
        /// Leading-byte signatures keyed by exact content type string; lookup uses the default
        /// case-sensitive comparer, and a type absent here is rejected.
        /// </summary>
        private static readonly Dictionary<string, List<byte[]>> FileSignature = new()
        {
            { "image/png", new List<byte[]>
                {
                    new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }
                }
            },
            { "image/jpg", new List<byte[]>
                {
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE1 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE8 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xEE },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xDB }
                }
            },
            { "image/jpeg", new List<byte[]>
                {
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE1 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE2 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xE3 },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xEE },
                    new byte[] { 0xFF, 0xD8, 0xFF, 0xDB }
                }
            }
        };

        public ImageBaseValidator(long maxKbSize)
        {
            // Lengths 0 through 4 fail with this message.
            RuleFor(x => x.Length)
                .GreaterThan(4)
                .WithMessage("File is empty");

            // The cap is in kilobytes: maxKbSize 5120 allows up to 5,242,880 bytes.
            RuleFor(x => x.Length)
                .LessThanOrEqualTo(maxKbSize * 1024)
                .WithMessage("The file size exceeds the allowed limit");

            RuleFor(x => x)
                .Must(IsCorrectExtension)
                .WithMessage("Invalid format file");
        }

        private static bool IsCorrectExtension(IFormFile file)
        {
            if (!FileSignature.TryGetValue(file.ContentType, out List<byte[]>? signatures)) return false;

            using BinaryReader reader = new(file.OpenReadStream());
            // Reads only as many bytes as the longest signature for this type; a shorter file
            // yields fewer bytes.
            var headers = reader.ReadBytes(signatures.Max(m => m.Length));

            // A signature matches when it equals the file's first bytes; if fewer bytes were read,
            // Take returns less and SequenceEqual fails.
            return signatures.Any(s => headers.Take(s.Length).SequenceEqual(s));
        }
    }
}
