/*
 * Data holder for one activity's calculated mapping: shared-type conditions, a field map,
 * per-field defaults and per-target-field currency conversion settings; every member is nullable
 * with no initializer.
 */
#nullable enable
using System.Collections.Generic;
namespace Dorlavio.Common.BrandConfigs;

public class EtlConfigCalculatedDataMappingRecord
{
    public string? ActivityName { get; set; }
    public List<EtlPerformanceEventCondition>? Conditions { get; set; }
    public Dictionary<string, string>? DataFieldMap { get; set; }
    public Dictionary<string, string>? DefaultIfNull { get; set; }
    // Key: Target field name. Value: conversion settings.
    public Dictionary<string, EtlConfigCurrencyConversion>? CurrencyConversions { get; set; }
}
