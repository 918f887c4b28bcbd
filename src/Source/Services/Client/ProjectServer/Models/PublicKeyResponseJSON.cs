/*
 * Holds a public key response as two Base64 strings, an exponent and a modulus, filled by JSON
 * deserialization.
 */
using System;

namespace Unity.Reflect.Source.Services.Client.ProjectServer.Models
{
    [Serializable]
    public class PublicKeyResponseJSON
    {
        public string ExponentBase64 {get;set;}

        public string ModulusBase64 {get;set;}
    }
}
