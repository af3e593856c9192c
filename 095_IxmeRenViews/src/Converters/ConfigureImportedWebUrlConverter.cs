/*
 * Fixes the generic imported-resource configuration converter to ImportedWebUrl as a concrete,
 * non-generic converter type.
 */
using IxmeRen.Views.Converters.Base;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;

namespace IxmeRen.Views.Converters;

public class ConfigureImportedWebUrlConverter : ConfigureImportedResourceConverter<ImportedWebUrl>;
